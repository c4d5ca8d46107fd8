/*
 * Wraps an EncodedType enum as text. Parse tolerates any letter case and can map the text first,
 * whereas the Value getter requires the exact member name.
 */
using System;

namespace psadumpschema.Types
{
    public class EncodedTypeEntity : DumpObject
    {
        public EncodedTypeEntity(EncodedType value) {
            this.Value = value;
        }

        public EncodedType Value {
            get { return
                (EncodedType)Enum.Parse(typeof(EncodedType), this.getStrVal()); }
            set { this.setStrVal(value.ToString()); }
        }

        public static EncodedTypeEntity Parse(string Value, bool useMap) {
            return new EncodedTypeEntity((EncodedType)ParseEnum(typeof(EncodedType), typeof(EncodedTypeEntity), Value, useMap));
        }
    }
}
