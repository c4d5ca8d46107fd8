/*
 * Wraps an InterfacePlaceType enum stored as its member name; Value throws ArgumentException when
 * the text is empty or names no member.
 */
using System;

namespace psadumpschema.Types
{
    public class InterfacePlaceTypeEntity : DumpObject
    {
        public InterfacePlaceTypeEntity(InterfacePlaceType value) {
            this.Value = value;
        }

        public InterfacePlaceType Value {
            get {
                return 
                    (InterfacePlaceType)Enum.Parse(typeof(InterfacePlaceType), this.getStrVal());
            }

            set { this.setStrVal(value.ToString()); }
        }
    }
}
