/*
 * Wraps an OsDescription enum stored as its member name text. Value parses it back
 * case-sensitively and throws ArgumentException on empty or unknown text.
 */
using System;

namespace psadumpschema.Types
{
    public class OsDescriptionEntity : DumpObject
    {
        public OsDescriptionEntity(OsDescription value) {
            this.Value = value;
        }

        public OsDescription Value {
            get {
                return (OsDescription)Enum.Parse(typeof(OsDescription), this.getStrVal());
            }
            set {
                this.setStrVal(value.ToString());
            }
        }
    }
}
