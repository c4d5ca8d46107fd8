/*
 * Wraps a PasswordType enum and defines Password, whose text is the password value while type and
 * encoding describe it. Password's constructor takes only the text and leaves both descriptors
 * null.
 */
using System;

namespace psadumpschema.Types
{
    public class PasswordTypeEntity : DumpObject
    {
        public PasswordTypeEntity(PasswordType value) {
            this.Value = value;
        }

        public PasswordType Value {
            get { return (PasswordType)Enum.Parse(typeof(PasswordType),
                                                   this.getStrVal()); }
            set { this.setStrVal(value.ToString()); }
        }
    }


    public class Password : TextTypeEntity
    {
        [PSAXml()]
            public PasswordTypeEntity type;

        [PSAXml()]
            public EncodingEntity encoding;

        public Password(string Value) : base(Value) { }
    }
}
