/*
 * Wraps free text as a DumpObject; reading a value that was set to null yields an empty string.
 */
namespace psadumpschema.Types
{
    public class TextTypeEntity : DumpObject
    {
        public TextTypeEntity(string value) {
            this.Value = value;
        }

        public string Value {
            get { return this.getStrVal(); }
            set { this.setStrVal(value); }
        }
    }
}
