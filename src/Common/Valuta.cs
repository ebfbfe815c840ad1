using System;
using System.ComponentModel.DataAnnotations.Schema;
using QuaraNo.Common;
using System.Globalization;

namespace QuaraNo.Common
{
    /// <summary>
    /// Object met valuta eigenschap
    /// </summary>
    public class Valuta
    {
        /// <summary>
        /// Valuta constructor
        /// </summary>
        public Valuta()
        {
            Value = 0;
            Currency = Currencies.EUR;
        }
        /// <summary>
        /// Valuta constructor met meegegeven values
        /// </summary>
        /// <param name="Value">Het valuta bedrag</param>
        /// <param name="cur">De valuta</param>
        public Valuta(float Value, Currencies cur)
        {
            this.Value = Value;
            Currency = cur;
        }
        /// <summary>
        /// Valuta constructor met meegegeven values, met het bedrag als double
        /// </summary>
        /// <param name="Value">Het valuta bedrag</param>
        /// <param name="cur">De valuta</param>
        public Valuta(double Value, Currencies cur)
        {
            // Narrowing to float loses precision beyond about seven significant digits.
            this.Value = (float)Value;
            Currency = cur;
        }

        /// <summary>
        /// Valuta constructor met meegegeven values gebruik makkend van de huidige CultureInfo
        /// </summary>
        public Valuta(string Value) : this(Value, CultureInfo.CurrentCulture)
        {


        }
        /// <summary>
        /// Valuta constructor met meegegeven values
        /// </summary>
        public Valuta(string Value, CultureInfo Culture)
        {
            SetValue(Value, Culture);

        }

        /// <summary>
        /// De waarde van deze valuta
        /// </summary>
        public float Value { get; set; }
        /// <summary>
        /// De valuta van de valuta
        /// </summary>
        public Currencies Currency { get; set; }

        private void SetValue(string val, CultureInfo culture)
        {
            // Also guards Substring(0, 1) in the symbol check, which would throw on an empty
            // string.
            if (string.IsNullOrEmpty(val))
                throw new Exception("Missing value");
            // Order matters: symbol first, then three-letter code, then a plain number that
            // defaults to euro.
            if (!ParseWithCurrencySymbol(val, culture))
                if (!ParseWithCurrencyShortName(val, culture))
                {
                    Currency = Currencies.EUR;
                    // Throws FormatException when the text is not a number in the given culture,
                    // e.g. "EUR 12,50" needs a culture with a comma decimal separator.
                    Value = Convert.ToSingle(val.Trim(), culture.NumberFormat);
                }


        }

        private bool ParseWithCurrencySymbol(string val, CultureInfo culture)
        {

            // Only the first character is checked, so a leading space or a trailing symbol such as
            // "12.50 €" falls through to the code and plain-number attempts.
            switch (val.Substring(0, 1))
            {
                case "$":
                    Currency = Currencies.USD;
                    Value = Convert.ToSingle(val.Substring(1).Trim(), culture.NumberFormat);
                    break;
                case "£":
                    Currency = Currencies.GBP;
                    Value = Convert.ToSingle(val.Substring(1).Trim(), culture.NumberFormat);
                    break;
                case "€":
                    Currency = Currencies.EUR;
                    Value = Convert.ToSingle(val.Substring(1).Trim(), culture.NumberFormat);
                    break;
                default:
                    return false;
            }
            return true;
        }
        private bool ParseWithCurrencyShortName(string val, CultureInfo culture)
        {
            // Shorter text cannot hold a three-letter code, and Substring(0, 3) would throw.
            if (val.Length < 3)
                return false;
            // The first three characters are handed to ConvertValue.To, so "USD 5" and "USD5" both
            // give dollars with the rest as the amount.
            switch (ConvertValue.To<Currencies>(val.Substring(0, 3)))
            {
                case Currencies.USD:
                    Currency = Currencies.USD;
                    Value = Convert.ToSingle(val.Substring(3).Trim(), culture.NumberFormat);
                    break;
                case Currencies.GBP:
                    Currency = Currencies.GBP;
                    Value = Convert.ToSingle(val.Substring(3).Trim(), culture.NumberFormat);
                    break;
                case Currencies.EUR:
                    Currency = Currencies.EUR;
                    Value = Convert.ToSingle(val.Substring(3).Trim(), culture.NumberFormat);
                    break;

                default:
                    return false;

            }

            return true;
        }
        /// <summary>
        /// Valuta object to string implementatie
        /// </summary>
        /// <returns>De valuta afkorting met het bedrag erachter aan. Bv EUR 100.00</returns>
        public override string ToString()
        {
            // Formats with the current culture, so 100 can print as "EUR 100,00" rather than "EUR
            // 100.00".
            return string.Format("{0} {1:0.00}", Currency , Value);
        }
    }
}
