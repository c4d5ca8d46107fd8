/*
 * Stores a long as decimal text; Value throws FormatException if the stored text is empty.
 */
namespace psadumpschema.Types
{
    public class CLong : DumpObject
    {
        public CLong(long value) {
            this.Value = value;
        }

        public long Value {
            get { return System.Int64.Parse(this.getStrVal()); }
            set { this.setStrVal(value.ToString()); }
        }
    }
}
