/*
 * Base for the typed value wrappers, each of which keeps one string, m_value, in its XML text
 * form. setStrVal passes an incoming value through the runtime type's own PSAXmlMapAttribute, if
 * it has one, before storing it. getStrVal passes the stored text back through the same attribute
 * when it is read, while ToString returns the stored text unchanged.
 */
using System;

namespace psadumpschema
{
    public class DumpObject
    {
        private string m_value;

        protected virtual string getStrVal() {
            string result = m_value;
            // Inherit is false, so only a map declared on the runtime class itself counts, not one
            // declared on a base class.
            object[] maps = this.GetType().GetCustomAttributes(typeof(PSAXmlMapAttribute), false);
            if (maps.Length > 0) {
                result = ((PSAXmlMapAttribute)maps[0]).GetOriginalValue(result);
            }
            if (result != null) {
                return result;
            }
            return string.Empty;
        }

        protected virtual void setStrVal(string value) {
            object[] maps = this.GetType().GetCustomAttributes(typeof(PSAXmlMapAttribute), false);
            if (maps.Length > 0) {
                m_value = ((PSAXmlMapAttribute)maps[0]).GetStrMappedValue(value);
                return;
            }
            m_value = value;
        }

        public override string ToString() {
            if (m_value != null) {
                return m_value;
            }
            return string.Empty;
        }

        protected static object ParseEnum(Type enumType, Type entityType, string Value, bool useMap) {
            if (useMap) {
                object[] maps = entityType.GetCustomAttributes(typeof(PSAXmlMapAttribute), false);
                if (maps.Length > 0) {
                    Value = ((PSAXmlMapAttribute)maps[0]).GetOriginalValue(Value);
                }
            }
            // Matching ignores case here, unlike the Enum.Parse calls in the Value getters.
            return Enum.Parse(enumType, Value, true);
        }
    }
}
