using System;

namespace QuaraNo.Common
{
	/// <summary>
	/// The Accepgiro. Source: SEPA Limitation for the use of the acceptgiro.
	/// </summary>
	public class Acceptgiro
	{
		/// <summary>
		/// This is the largest number with seven digits, not a length. Numbers up to this value get
		/// a check digit prepended by GiroAddChecksum.
		/// </summary>
		public const int MaxLengthGiroNummer=9999999;
		private int _RekeningVan;
		private int _RekeningNaar;
		private int _Diverse;
		private decimal _BetalingsKenmerk;

		/// <summary>
		/// ToString requires a two-digit value from 10 to 99, because only two digits are written.
		/// </summary>
		private int _formuliercode=13;

		public Valuta Bedrag { get; set; } = new Valuta();

		/// <summary>
		/// Constructor.
		/// </summary>
		public Acceptgiro()
		{
		}

		/// <summary>
		/// Property type: int 
		/// 	With SEPA, this always has to be the form number 11,13 (not sure) 
		/// </summary>
		public int FormulierCode
		{
			get{ return _formuliercode; }
			set{ _formuliercode = value; }
		}

		/// <summary>
		/// Property type: int 
		/// 	Receiver' bank account. This has to be a BIC
		/// </summary>
		public int RekeningVan
		{
			get{ return _RekeningVan; }
			set{ _RekeningVan = value; }
		}

		/// <summary>
		/// Property type: int
		/// 	White form. Or 0
		/// </summary>
		public int Diverse
		{
			get{ return _Diverse; }
			set{ _Diverse = value; }
		}

		/// <summary>
		/// Property type: int 
		/// 	Giro account. Without checksum. There must be checksum.
		/// </summary>
		public int RekeningNaar
		{
			get{ return _RekeningNaar; }
			set{ _RekeningNaar = value; }
		}

		/// <summary>
		/// Property type: decimal 
		/// 	Payment reference. Maximum of 15 digits. This is a reference to ga 
		/// </summary>
		public decimal BetalingsKenmerk
		{
			get{ return _BetalingsKenmerk; }
			set{ _BetalingsKenmerk = value; }
		}

		#region public methods

		/// <summary>
		/// Elf proef
		/// </summary>
		/// <param name="nummer">The number</param>
		/// <returns>A boolean</returns>
		public bool CheckRekeningNummer(int nummer)
		{
			// Eleven test over exactly nine digits with weights 9 down to 1, which holds when the
			// weighted sum is divisible by 11. Digits above the ninth are ignored.
			int iMult = 9;
			int iTot = 0;
			int iVal;

			for (int i = 8; i >= 0; i--)
			{
				iVal = ((nummer / (int)Math.Pow(10, i)) % 10);
				iTot += iVal * iMult--;
			}
			iTot %= 11;

			return (iTot == 0);
		}

		public int GiroAddChecksum(int nummer)
		{
			if(nummer>MaxLengthGiroNummer)
				throw new GiroNummerToLargeException();
			
			// Places the check digit in front of the seven-digit number. For example, check digit
			// 5 on 1234567 gives 51234567.
			int i = Modulus11.Calculate(nummer);
            if(i==0)
                throw new GiroChecksumException();
            
			return i * 10000000 + nummer;
		}

        public string GetKenmerk()
        {
            return GetKenmerk(BetalingsKenmerk.ToString());
        }

        /// <summary>
        /// Create reference + kenmerk
        /// </summary>
        /// <param name="kenmerk"></param>
        /// <returns></returns>
        public string GetKenmerk(string kenmerk)
        {
            // Lengths 7 to 12 get their last digit prefixed as a length marker. For example, a
            // length-10 reference gets "0". Lengths 13 and 14 reach the default branch and throw;
            // shorter and longer references are not marked.
            if ( kenmerk.Length >= 7 & kenmerk.Length < 15 )
            {
                switch ( kenmerk.Length )
                {
                    case 7:
                        kenmerk = "7" + kenmerk;
                        break;
                    case 8:
                        kenmerk = "8" + kenmerk;
                        break;
                    case 9:
                        kenmerk = "9" + kenmerk;
                        break;
                    case 10:
                        kenmerk = "0" + kenmerk;
                        break;
                    case 11:
                        kenmerk = "1" + kenmerk;
                        break;
                    case 12:
                        kenmerk = "2" + kenmerk;
                        break;
                    default:
                        throw new Exception( "Kenmerk lengte niet correct" );
                }
            }

            // Keeps the last 15 characters, then left-pads with zeros to 15. A zero reference
            // therefore still produces fifteen zeros plus the check value.
            while ( kenmerk.Length > 15 )
            {
                kenmerk = kenmerk.Substring( kenmerk.Length - 15 );
            }

            while ( kenmerk.Length < 15 )
            {
                kenmerk = "0" + kenmerk;
            }

			return String.Format("{0}{1}",Modulus11.Calculate(kenmerk),kenmerk);
		}

		/// <summary>
		/// To string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// The line is built right to left: each field is written reversed into the array, and
			// the final loop reverses the whole array. Index i in the array ends up at position 69
			// - i in the result.
			char[] a = new char[70];
			for ( int i = 0; i < a.Length ; i++ )
			{
				a[i] = ' ';
			}

			if ( FormulierCode > 99 || FormulierCode < 10 )
				throw new AcceptGiroFormulierCodeException();
			string s=FormulierCode.ToString();
			// Written reversed like every other field, so after the final reversal the form code
			// reads in normal order.
			a[4] = s[1];
			a[5] = s[0];
			a[3] = '>'; 

			//cpt.Bedrag sample 12345.67 becomes 01234567
			// Bedrag is optional!
			if(Bedrag.Value>0)
			{
				// The invariant culture format gives a '.' separator. For example 12345.67 becomes
				// "01234567", then the Modulus11 check value is appended.
				s = string.Format( new System.Globalization.CultureInfo("en-US"), "{0:0.00}",Bedrag.Value);
				s = s.Replace( ".", "" );
				s = s.PadLeft(8,'0');
				s = String.Format( "{0}{1}", s, Modulus11.Calculate(s).ToString() );
				a[25] = '+'; // start
				for ( int i = 0; i < 9; i++ )
				{
					a[26 + i] = s[s.Length - 1 - i];
				}
			}

			if ( RekeningNaar > 999999999 )
				throw new RekeningNummerToLargeException();
			// Nine-digit account numbers must pass the eleven test; numbers of up to seven digits
			// get a giro check digit instead.
			if ( RekeningNaar > 99999999 && CheckRekeningNummer( RekeningNaar ) == false )
				throw new RekeningNummerChecksumException();
			if ( RekeningNaar > 0 )
			{
                if ( RekeningNaar <= MaxLengthGiroNummer )
				{
					s = string.Format( "{0:D10}", GiroAddChecksum( RekeningNaar ) );
				}
				else
				{
					s = string.Format("{0:D10}",RekeningNaar);
				}
				a[7] = '+';
				for ( int i = 0; i < 10 ; i++)
				{
					a[8+i] = s[9-i];
				}
			}

			if ( RekeningVan > 0 )
			{
				if ( RekeningVan > 999999999 )
					throw new RekeningNummerToLargeException();
				if ( RekeningVan > 99999999 && CheckRekeningNummer( RekeningVan ) == false )
					throw new RekeningNummerChecksumException();
				if ( RekeningVan <= MaxLengthGiroNummer )
				{
					s = string.Format("{0:D10}", GiroAddChecksum(RekeningVan) );
				}
				else
				{
					s = string.Format("{0:D10}",RekeningVan);
				}
				a[36] = '<'; // End
				for (int i = 0 ; i < 10 ; i ++ )
				{
					a[37 + i] = s[9-i];
				}
			}

			// Set kenmerk
            string kenmerk = GetKenmerk();
			// GetKenmerk always returns at least sixteen characters, so this branch always runs
			// and fills the array from index 49 onward.
			if ( kenmerk.Length > 0 )
			{
                a[48] = '+'; // Kenmerk
                for ( int i = 0; i < kenmerk.Length ; i ++ )
				{
                    a[49 + i] = kenmerk[kenmerk.Length - 1 - i];
				}
			}

			string rv = string.Empty;

			foreach ( char c in a)
			{
				// Prepending each character reverses the array, which restores the right-to-left
				// fields to reading order.
				rv = c + rv;
			}

			return rv;
		}
		#endregion
	}

	#region Exceptions

	/// <summary>
	/// The Acceptgiroformuliercode. Exception.
	/// </summary>
	public class AcceptGiroFormulierCodeException : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public AcceptGiroFormulierCodeException()
		{
		}
	}

	/// <summary>
	/// The Girochecksum. Exception.
	/// </summary>
	public class GiroChecksumException : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public GiroChecksumException()
		{
		}
	}

	public class GiroNummerToLargeException : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public GiroNummerToLargeException()
		{
		}
	}

	/// <summary>
	/// The RekeningNummerChecksum. Exception.
	/// </summary>
	public class RekeningNummerChecksumException : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public RekeningNummerChecksumException()
		{
		}
	}

	/// <summary>
	/// The RekeningNummerToLarge. Exception.
	/// </summary>
	public class RekeningNummerToLargeException : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public RekeningNummerToLargeException()
		{
		}
	}

	#endregion
}
