/*
 * Wraps an FtpUserPermission enum. The constructor and Value store member names and parse them
 * case-sensitively, while Parse accepts text in any case and, when useMap is true, first applies a
 * map declared on this class if it has one.
 */
using System;


namespace psadumpschema.Types
{
    public class FtpUserPermissionEntity : DumpObject
    {
        public FtpUserPermissionEntity(FtpUserPermission value) {
            this.Value = value;
        }

        public FtpUserPermission Value {
            get { return (FtpUserPermission)Enum.Parse(typeof(FtpUserPermission),
                                                       this.getStrVal()); }
            set { this.setStrVal(value.ToString()); }
        }

        public static FtpUserPermissionEntity Parse(string Value, bool useMap) {
            return new FtpUserPermissionEntity((FtpUserPermission)ParseEnum(typeof(FtpUserPermission), typeof(FtpUserPermissionEntity), Value, useMap));
        }
    }
}
