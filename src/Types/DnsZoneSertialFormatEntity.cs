/*
 * Wraps a DnsZoneSertialFormat enum value stored as its member name. Value parses it back
 * case-sensitively and throws on unknown or empty text, while Parse goes through ParseEnum, which
 * ignores case and can apply the class's map first.
 */
using System;

namespace psadumpschema.Types
{
    public class DnsZoneSertialFormatEntity : DumpObject
    {
        public DnsZoneSertialFormatEntity(DnsZoneSertialFormat value) {
            this.Value = value;
        }
        public DnsZoneSertialFormat Value {
            get {
                return (DnsZoneSertialFormat)Enum.Parse(typeof(DnsZoneSertialFormat), this.getStrVal());
            }
            set {
                this.setStrVal(value.ToString());
            }
        }
        public static DnsZoneSertialFormatEntity Parse(string Value, bool useMap) {
            return new DnsZoneSertialFormatEntity((DnsZoneSertialFormat)ParseEnum(typeof(DnsZoneSertialFormat), typeof(DnsZoneSertialFormatEntity), Value, useMap));
        }
    }
}
