/*
 * Stores a date as text in one fixed pattern; the static converters can also be used on their own.
 */
namespace psadumpschema.Types
{
    public class CDate : DumpObject
    {
        protected const string DATE_FORMAT = "yyyy%-MM%-dd";

        public CDate(System.DateTime value) {
            this.Value = value;
        }

        public System.DateTime Value {
            get { return DateTimeFromString(this.getStrVal()); }
            set { this.setStrVal(DateTimeToString(value)); }
        }

        public static string DateTimeToString (System.DateTime value) {
            return value.ToString(DATE_FORMAT);
        }

        public static System.DateTime DateTimeFromString (string value) {
            // Uses the current culture. Empty or mismatched text throws FormatException, and Value
            // loses any time of day.
            return System.DateTime.ParseExact(value, DATE_FORMAT, null);
        }
    }
}
