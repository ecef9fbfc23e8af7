using System;
using System.Text.RegularExpressions;

namespace ELTADOR.Utilities
{
    /// <summary>
    /// Helps us out with specific regular expression work that we need.
    /// </summary>
    public class RegexHelper
    {
        /// <summary>
        /// Private constructor; all members are static.
        /// </summary>
        private RegexHelper() { }

        #region /// Email and Product Key Stuff ///
        private static RegexOptions _standardOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;
        /// <summary>
        /// IgnorePatternWhitespace is applied, so the spaces in this pattern are not literal and
        /// need not appear in an address.
        /// </summary>
        private const String EMAIL_REGEX = @"^(([\w,\x2D,.]+@([\w,\x2D]+)+(((\.[a-zA-Z]{2,3}){1,2}) |(\.[\w,\x2D]+(\.[a-zA-Z]{2,3}){1,2}) | (\.(\com|net|org|aero|info|name|biz|museum|pro|edu|mil)))) {1} )+$";
        /// <summary>
        /// Five groups of five word characters with an optional dash between each: 25 characters
        /// bare, up to 29 with dashes, and dashes may be mixed.
        /// </summary>
        private const String PRODKEY_REGEX = @"\A\w{5}(-)?\w{5}(-)?\w{5}(-)?\w{5}(-)?\w{5}\Z";

        /// <summary>
        /// Validates a product key against a regular expression. Matches with a dash or without
        /// </summary>
        /// <param name="prodKey"></param>
        /// <returns></returns>
        public static bool IsValidProdKeyFormat(string prodKey)
        {
            bool b = false;
            try
            {
                // Input is trimmed first. Null throws inside the try and returns false.
                b = Regex.IsMatch(prodKey.Trim(), PRODKEY_REGEX, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            }
            catch { }
            return b;
        }

        /// <summary>
        /// Validates an email address against a regular expression.
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public static bool IsValidEmailFormat(string email)
        {
            bool b = false;
            try
            {
                // Input is trimmed, and null gives false.
                b = Regex.IsMatch(email.Trim(), EMAIL_REGEX, _standardOptions);
            }
            catch { }
            return b;
        }

        #endregion

        #region UNC functionality
        /// <summary>
        /// Checks to see if the path given is a valid UNC path.  Does not actually verify that
        /// the directory exists.  This simply checks that
        /// the filename begins with at least two backslashes and ends with a backslash to signify
        /// the beginning of the directory to look in.
        /// </summary>
        public static bool CheckUNCPath(string value)
        {
            // Requires exactly two leading backslashes and a trailing backslash after at least one
            // segment: "\\server\share\" matches and "\\server\share" does not. The regex is built
            // on every call, and a null value throws.
            Regex r = new Regex(@"\A(\\){2}([^\\]+\\)+\s*\Z", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            Match m = r.Match(value);
            return m.Success;
        }
        #endregion
    }
}
