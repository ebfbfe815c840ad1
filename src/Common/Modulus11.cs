using System.Globalization;

namespace QuaraNo.Common
{
	/// <summary>
	/// The one-digit check value of the acceptgiro, by the weighted modulus 11 method of the Dutch
	/// payment reference.
	/// </summary>
	public static class Modulus11
	{
		// Weights from the rightmost digit leftwards; they repeat after the tenth digit.
		private static readonly int[] _weights = new int[] { 2, 4, 8, 5, 10, 9, 7, 3, 6, 1 };

		public static int Calculate(string digits)
		{
			int sum = 0;
			for (int i = 0; i < digits.Length; i++)
			{
				sum += (digits[digits.Length - 1 - i] - '0') * _weights[i % _weights.Length];
			}

			int check = 11 - (sum % 11);
			if (check == 10)
				return 1;
			if (check == 11)
				return 0;
			return check;
		}

		public static int Calculate(int number)
		{
			return Calculate(number.ToString(CultureInfo.InvariantCulture));
		}
	}
}
