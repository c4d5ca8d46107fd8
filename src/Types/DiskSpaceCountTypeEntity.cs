/*
 * Wraps a DiskSpaceCountType enum whose map lists byte_ beside byte. getStrVal turns the stored
 * text back through GetOriginalValue before the case-sensitive Enum.Parse in Value.
 */
using System;


namespace psadumpschema.Types
{
    [PSAXmlMap(new string[] { "byte_", "byte" })]
    public class DiskSpaceCountTypeEntity : DumpObject
    {
        public DiskSpaceCountTypeEntity(DiskSpaceCountType value) {
            this.Value = value;
        }

        public DiskSpaceCountType Value {
            get {
                return (DiskSpaceCountType)Enum.Parse(typeof(DiskSpaceCountType), this.getStrVal());
            }

            set {
                this.setStrVal(value.ToString());
            }
        }
    }
}
