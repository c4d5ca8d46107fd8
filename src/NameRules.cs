/*
 * Naming rules shared by the dump classes. IsCorrectEmailName checks a full e-mail address as
 * CEmail stores it: one @, a local part of letters, digits and . _ - + with no blank, and a domain
 * of dot-separated labels of letters, digits and hyphens.
 */
namespace psabackupcommon
{
    public class NameRules
    {
        private static readonly System.Text.RegularExpressions.Regex emailName =
            new System.Text.RegularExpressions.Regex(@"^[A-Za-z0-9._+-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\z");

        public static bool IsCorrectEmailName(string name) {
            return emailName.IsMatch(name);
        }
    }
}
