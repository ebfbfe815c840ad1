/*
 * Recognises and normalises Dutch postcodes. Whitespace runs collapse to one space and control
 * characters drop out. The trimmed text is then tried against three patterns in turn, and no match
 * gives an empty string.
 */
using System.Text.RegularExpressions;
using System.Text;


namespace QuaraNo.Common
{
    public class Postcode
    {
        public static Regex PC6 = new Regex("^[0-9]{4} {0,1}[a-z]{2}$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        public static Regex PC6Additional = new Regex("^([0-9]{4} {0,1}[a-z]{2}) {1,}.{1,}", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        public static Regex PC6Contains = new Regex("([0-9]{4} {0,1}[a-z]{2})", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public static string Normalize(string postcode)
        {
            if (string.IsNullOrEmpty(postcode)) return string.Empty;
            
            StringBuilder builder = new StringBuilder();

            bool foundWhiteSpace = false;

            foreach(var xchar in postcode)
            {
                // Tabs and line breaks are whitespace as well as control characters, so this
                // check, made first, turns them into a space instead of dropping them.
                if (char.IsWhiteSpace(xchar))
                {
                    if (!foundWhiteSpace)
                    {
                        builder.Append(" ");
                    }

                    foundWhiteSpace = true;
                    continue;
                }

                if (char.IsControl(xchar))
                {
                    foundWhiteSpace = false;
                    continue;
                }

                builder.Append(xchar);
                foundWhiteSpace = false;
            }

            postcode = builder.ToString().Trim();

            // Standard NL postcode
            if (PC6.IsMatch(postcode))
            {
                if (postcode.Length == 6)
                {
                    // 1234AB becomes 1234 AB. A 7-character match already has its single space and
                    // is returned as is, with its case unchanged.
                    return postcode.Substring(0, 4) + " " + postcode.Substring(4, 2);
                }

                // One or more spaces, so ahead of it.
                return postcode;
            }

            if (PC6Additional.IsMatch(postcode))
            {
                // 1234AB Utrecht: the first seven characters are 1234AB plus a space, which trims
                // to 1234AB and gives 1234 AB. 1234 AB Utrecht gives the same.
                postcode = postcode.Substring(0, 7).Trim().Replace(" ", "");
                return postcode.Substring(0, 4) + " " + postcode.Substring(4, 2);
            }

            if (PC6Contains.IsMatch(postcode))
            {
                // Text with a postcode elsewhere, for example after other words, comes back whole
                // with only its whitespace collapsed.
                return postcode;
            }

            return string.Empty;
        }
    }
}
