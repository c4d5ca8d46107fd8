/*
 * Wraps a PermissionValue enum. Its map lists true_ beside true and false_ beside false, so the
 * stored text can differ from the member name.
 */
using System;

namespace psadumpschema.Types
{
    [PSAXmlMap(new string[] { "true_", "true", "false_", "false" })]
    public class PermissionValueEntity : DumpObject
    {
        public PermissionValueEntity(PermissionValue value) {
            this.Value = value;
        }

        public PermissionValue Value {
            get { return (PermissionValue)Enum.Parse(typeof(PermissionValue), this.getStrVal()); }

            set { this.setStrVal(value.ToString()); }
        }
    }
}
