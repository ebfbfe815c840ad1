using System;
using System.Text;
using System.Text.RegularExpressions;

namespace QuaraNo.Common
{
    /// <summary>
	/// The PC6 class.
	/// </summary>
	public class PC6
    {
        /// <summary>
        /// Same shape as Postcode.PC6, allowing at most one space between the digits and the
        /// letters.
        /// </summary>
        public static Regex RxPC6 = new Regex("^[0-9]{4}[ ]{0,1}[a-z]{2}$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        public static char[] Char = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };

        /// <summary>
        /// Packed as digits * 10000 + first letter index * 100 + second letter index, where A is 0
        /// and Z is 25. For example "1234 AB" is 12340001.
        /// </summary>
        private int iPc6;

        #region public properties
        public int AsInt
        {
            get { return iPc6; }
        }
        #endregion

        #region static operators
        /// <summary>
        /// Compare equal.
        /// Note that those function have to be states as static, since the pointers
        /// are used for the check and not the object.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">b.</param>
        /// <returns>A boolean.</returns>
        public static bool operator ==(PC6 a, PC6 b)
        {
            return (a?.AsInt == b?.AsInt);
        }

        /// <summary>
        /// Compare not equal.
        /// Note that those function have to be states as static, since the pointers
        /// are used for the check and not the object.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">b.</param>
        /// <returns>A boolean.</returns>
        public static bool operator !=(PC6 a, PC6 b)
        {
            return (a?.AsInt != b?.AsInt);
        }

        /// <summary>
        /// Compare greater than.
        /// Note that those function have to be states as static, since the pointers
        /// are used for the check and not the object.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">b.</param>
        /// <returns>A boolean.</returns>
        public static bool operator >(PC6 a, PC6 b)
        {
            return (a.AsInt > b.AsInt);
        }

        /// <summary>
        /// Compare less than.
        /// Note that those function have to be states as static, since the pointers
        /// are used for the check and not the object.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">b.</param>
        /// <returns>A boolean.</returns>
        public static bool operator <(PC6 a, PC6 b)
        {
            return (a.AsInt < b.AsInt);
        }

        /// <summary>
        /// Compare greater than or equal.
        /// Note that those function have to be states as static, since the pointers
        /// are used for the check and not the object.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">b.</param>
        /// <returns>A boolean.</returns>
        public static bool operator >=(PC6 a, PC6 b)
        {
            return (a.AsInt >= b.AsInt);
        }

        /// <summary>
        /// Compare less than or equal.
        /// Note that those function have to be states as static, since the pointers
        /// are used for the check and not the object.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">b.</param>
        /// <returns>A boolean.</returns>
        public static bool operator <=(PC6 a, PC6 b)
        {
            return (a.AsInt <= b.AsInt);
        }

        #endregion

        #region private methods
        /// <summary>
        /// Throws on null, empty or malformed input. Input is uppercased first, so "1234ab" and
        /// "1234 AB" both give 12340001.
        /// </summary>
        public int PcToInt(string pc)
        {
            if (string.IsNullOrEmpty(pc) || !RxPC6.IsMatch(pc))
                throw new Exception(string.Format("Not a valid postcode string: {0}", pc == null ? "NULL" : pc));

            pc = Normalize(pc);

            // Subtracting 'A' is valid only after Normalize has uppercased the letters and removed
            // the space.
            return Convert.ToInt32(pc.Substring(0, 4)) * 10000 + (pc[4] - 'A') * 100 + (pc[5] - 'A');
        }

        private string Normalize(string pc)
        {
            StringBuilder builder = new StringBuilder();

            foreach(var character in pc)
            {
                // skip whitespace characters
                if (char.IsWhiteSpace(character))
                    continue;

                builder.Append(char.ToUpper(character));
            }

            return builder.ToString();

        }
        #endregion

        #region public methods
        /// <summary>
        /// Constructor.
        /// </summary>
        public PC6()
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pc6str">A pc6 string type.</param>
        public PC6(string pc6str)
        {
            // A null or empty string leaves the value at 0, the same as the parameterless
            // constructor.
            if (!string.IsNullOrEmpty(pc6str))
            {
                iPc6 = PcToInt(pc6str);
            }
        }

        /// <summary>
        /// Equal.
        /// </summary>
        /// <param name="o">o.</param>
        /// <returns>A boolean.</returns>
        public override bool Equals(object o)
        {
            return (o is PC6) && (AsInt == ((PC6)o).AsInt);
        }

        /// <summary>
        /// GetHashCode override.
        /// </summary>
        /// <returns>A int value.</returns>
        public override int GetHashCode()
        {
            // The packed integer is unique per postcode, so it serves directly as the hash.
            return AsInt;
        }

        /// <summary>
        /// Compare pc6
        /// Retruns 0 return -1 if pc2 is greater 
        /// than this pc6 else it returns 1 
        /// </summary> 
        /// <param name="pc2">A pc6 to compare.</param>
        /// <returns>An integer value.
        /// - lower than 0 means:  this is less than pc2 
        /// - greater than 0 means: this is greater than pc2 
        /// - 0 means: this is equal to pc2 
        /// </returns>
        public int Compare(PC6 pc2)
        {
            if (iPc6 < pc2.AsInt)
                return -1;
            else if (iPc6 > pc2.AsInt)
                return 1;
            return 0;
        }

        /// <summary>
        /// Increment.
        /// </summary>
        public void Increment()
        {
            // Unpacks the value into two letter indexes (0 to 25) and the four-digit number, then
            // counts up like an odometer. For example "1234AZ" becomes "1234BA", and "1234ZZ"
            // becomes "1235AA".
            int secondLetter = (iPc6 % 100);
            int firstLetter = ((iPc6 % 10000) / 100);
            int number = (iPc6 / 10000);

            secondLetter++;
            if (secondLetter > 25)
            {
                secondLetter = 0;
                firstLetter++;
                if (firstLetter > 25)
                {
                    firstLetter = 0;
                    number++;
                    // Moving past 9999ZZ would leave the four-digit range, so it throws instead of
                    // wrapping.
                    if (number > 9999)
                    {
                        throw new Exception("Postcode region out of range");
                    }
                }
            }

            iPc6 = ((number * 10000) + (firstLetter * 100) + secondLetter);
        }

        /// <summary>
        /// To string method.
        /// </summary>
        /// <returns>A string value</returns>
        public override string ToString()
        {
            // Writes the code without a space and without zero padding, so a number below 1000
            // prints fewer than four digits.
            return string.Format("{0}{1}{2}", (iPc6 / 10000), Char[(iPc6 % 10000) / 100], Char[iPc6 % 100]);
        }
        #endregion

    }
}
