/*
 * Wraps a MailuserPermissionName enum whose map lists underscore names such as cp_access beside
 * hyphenated ones such as cp-access. The stored text can therefore differ from the member name,
 * and Value converts it back before a case-sensitive Enum.Parse.
 */
using System;


namespace psadumpschema.Types
{
    [PSAXmlMap(new string[] { "multiple_sessions", "multiple-sessions", "cp_access", "cp-access", "manage_spamfilter", "manage-spamfilter", "manage_virusfilter", "manage-virusfilter" })]
    public class MailuserPermissionNameEntity : DumpObject
    {
        public MailuserPermissionNameEntity(MailuserPermissionName value) {
            this.Value = value;
        }

        public MailuserPermissionName Value {
            get { return (MailuserPermissionName)Enum.Parse(typeof(MailuserPermissionName),
                                                            this.getStrVal()); }

            set { this.setStrVal(value.ToString()); }
        }
    }
}
