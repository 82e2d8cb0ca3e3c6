/*
 * Converts between .NET floating-point values and IEEE-style byte images of 4, 8 and 10 bytes,
 * stored least significant byte first. Each reader splits the bytes into a sign, a biased exponent
 * and a mantissa, then rebuilds the value as sign × (leading bit + mantissa / 2^n) × 2^(exponent −
 * bias). Each writer finds the exponent by scaling the absolute value into [1, 2) with powers of
 * two, then packs the fields back. The methods share no state, writers fill a caller-supplied
 * array, and every method throws ArgumentException when the array length does not match the
 * format.
 */
using System;

namespace Lanlavik
{
	/// <summary>
    /// Converts to and from I3E floats and doubles
    ///
    /// This class is a conversion of the Delphi I3EConverter class and
    /// the Section 2.2.3.5 of the I3E specifications
    ///
    /// Memory matching between an Lanlavik converter type and a .Net framework type
    ///
    /// Lanlavik definition (IGraph libraries)     .Net equivalent        Memory size   Note
    /// float                                    float                  32 bits
    /// float                                    double                 not possible  memoryprint is 32, needs 64 bits
    /// float                                    decimal                not possible  memoryprint is 32, needs at least 96 bits
    /// double                                   float                  64 bits       float precision is greater
    /// double                                   double                 64 bits       matches perfectly
    /// double                                   decimal                64 bits       less good than float but memoryprint matches
    /// BCD                                      float, double, decimal 80 bits       equivalent precision
    /// Extended                                 float, double, decimal 80 bits       3E definition but non Delphi conform memoryprint
	/// </summary>
	public  class I3EConverter
	{
		public static float I3ESingleFromBytes( byte[]  value )
		{
			if ( value.Length != 4 )
			{
				throw new ArgumentException( "The memoryprint of a single is 4 bytes; This is not the case of this data." );
			}

			// The array is little-endian: value[3] holds the sign and the top exponent bits, and
			// value[0] holds the lowest mantissa byte.
			byte one = value[3];
			byte two = value[2];
			byte three = value[1];
			byte four = value[0];

			uint s;
			uint e;
			ulong m;

			// The sign is bit 7 of the top byte, the 8-bit exponent is that byte's low 7 bits plus
			// bit 7 of the next byte, and the mantissa is the remaining 23 bits. For
			// {0x00,0x00,0x80,0x3F}: e = 63 × 2 + 1 = 127 and m = 0, giving 1.0.
			s = ( uint ) ( ( one & 0x80 ) >> 7 );
			e = ( uint ) ( ( ( one & 0x7f ) << 1 ) + ( ( two & 0x80 ) >> 7 ) );
			m = ( ( ulong ) ( ( two & 0x7f ) << 16 ) + ( ulong ) ( three << 8 ) +
				( ulong ) ( four ) );

			float retval = 0;
			float man;
			float sign;
			const float expbase = 2;
			const float expshift = 127;
			const float onevalue = 1;
			const float onemanvalue = 8388608;

			// 8388608 is 2^23, so man is the fraction in [0, 1) that follows the implicit leading
			// 1.
			man = ( float ) m / onemanvalue;

			if ( s == 0 )
			{
				sign = 1;
			}
			else
			{
				sign = -1;
			}

			// Only a clear sign together with a zero exponent yields exactly 0; other patterns go
			// through the normalized formula with bias 127.
			if ( ( e == 0 ) && ( s == 0 ) )
			{
				retval = 0;
			}
			else
			{
				if ( 0 <= e )
				{
					retval = ( float ) ( sign * ( onevalue + man ) * Math.Pow( expbase, e - expshift ) );
				}
				else
				{
					if ( ( e == 0 ) && ( s == 1 ) )
					{
						throw new ArgumentOutOfRangeException( "value", "Out of range for a single." );
					}
				}
			}
			return retval;
		}

		public static void I3ESingleToBytes( float value, byte[] data )
		{
			if ( data.Length != 4 )
			{
				throw new ArgumentException( "The memoryprint of a single is 4 bytes; This is not the case of this data." );
			}

			uint s;
			uint e;
			ulong m;
			double tmp;
			float sign;

			const float expbase = 2;
			const float expshift = 127;
			const float onevalue = 1;
			const float onemanvalue = 8388608;

			if ( value == 0 )
			{
				s = 0;
				e = 0;
				m = 0;
			}
			else
			{
				if ( value >= 0 )
				{
					sign = 1;
					s = 0;
				}
				else
				{
					sign = -1;
					s = 1;
				}
				// Dividing by sign gives the absolute value. Values of 2 or more raise e from 127
				// until the scaled value tmp drops below 2, with e capped at 255. For 6.0: e = 128
				// gives tmp 3, then e = 129 gives tmp 1.5.
				if ( ( ( value / sign ) >= expbase ) )
				{
					e = (uint) expshift - 1;
					do
					{
						e++;
						tmp = ( value / sign ) * Math.Pow( expbase, expshift - e );
						if ( tmp < expbase )
						{
							break;
						}
					}
					while ( ( float ) e < ( ( float ) 128 + expshift ) );
				}
				else
				{
					// Values below 1 lower e from 127 until tmp reaches 1 or e reaches 0; values
					// in [1, 2) keep e = 127 and stay unscaled.
					if ( ( value / sign ) < onevalue )
					{
						e = (uint) expshift;
						do
						{
							e--;
							tmp = ( value / sign ) * Math.Pow( expbase, expshift - e );
							if ( tmp >= onevalue )
							{
								break;
							}
						}
						while ( e > 0 );
					}
					else
					{
						e = (uint) expshift;
						tmp = ( value / sign );
					}
				}

				// The fraction above the implicit 1 is scaled by 2^23 and truncated; for 6.0, (1.5
				// − 1) × 2^23 = 0x400000.
				m = ( uint ) ( ( ( float ) ( tmp - onevalue ) ) * onemanvalue );
			}

			// Packs the sign, the 8-bit exponent and the 23-bit mantissa back in little-endian
			// order; 6.0 becomes {0x00,0x00,0xC0,0x40}.
			data[3] = ( byte ) ( ( e >> 1 ) & 0x7f );
			data[3] += ( byte ) ( ( s & 0x1 ) << 7 );
			data[2] = ( byte ) ( ( m >> 16 ) & 0x7f );
			data[2] += ( byte ) ( ( e & 0x1 ) << 7 );
			data[1] = ( byte ) ( ( m >> 8 ) & 0xff );
			data[0] = ( byte ) ( m & 0xff );
		}

		public static double I3EDoubleFromBytes( byte[] value )
		{
			if ( value.Length != 8 )
			{
				throw new ArgumentException( 
                    "The memoryprint of a double is 8 bytes; This is not the case of this data." );
			}

			byte one = value[7];
			byte two = value[6];
			byte three = value[5];
			byte four = value[4];
			byte five = value[3];
			byte six = value[2];
			byte seven = value[1];
			byte eight = value[0];

			uint s;
			uint e;
			ulong m;
			s = ( uint ) ( ( one & 0x80u ) >> 7 );
			// The 11-bit exponent is the low 7 bits of value[7] followed by the high nibble of
			// value[6]. The 52-bit mantissa is the low nibble of value[6] plus the six lower
			// bytes. For value[7] = 0x3F and value[6] = 0xF0: e = 63 × 16 + 15 = 1023, which gives
			// 1.0 when the mantissa is zero.
			e = ( uint ) ( ( ( one & 0x7ful ) << 4 ) + ( ( two & 0x00F0ul ) >> 4 ) );
			m = ( ulong ) ( ( ulong ) ( ( two & 0x000Ful ) ) << 48 ) +
				( ( ulong ) three << 40 ) + ( ( ulong ) four << 32 ) +
				( ( ulong ) five << 24 ) + ( ( ulong ) six << 16 ) +
				( ( ulong ) seven << 8 ) + ( ulong ) ( eight );

			double retval = 0;
			double man;
			double sign;
			const double expbase = 2;
			const double expshift = 1023;
			const double onevalue = 1;
			double onemanvalue = Math.Pow( 2, 52 );

			man = m / onemanvalue;

			if ( s == 0 )
			{
				sign = 1;
			}
			else
			{
				sign = -1;
			}

			// A positive exponent uses bias 1023; a zero exponent with a clear sign gives 0.
			if ( 0 < e )
			{
				retval = sign * ( onevalue + man ) * Math.Pow( expbase, ( e - expshift ) );
			}
			else
			{
				if ( ( e == 0 ) && ( s == 0 ) )
				{
					retval = 0;
				}
				else
				{
					if ( ( e == 0 ) && ( s == 1 ) )
					{
						throw new ArgumentOutOfRangeException( "value", "Out of range for a double" );
					}
				}
			}
			return retval;
		}

		public static void I3EDoubleToBytes( double value, byte[] data )
		{
			if ( data.Length != 8 )
			{
				throw new ArgumentException( 
                    "The memoryprint of a double is 8 bytes; This is not the case of this data." );
			}

			uint s;
			uint e;
			ulong m;
			double tmp;
			double sign;

			const double expbase = 2;
			const double expshift = 1023;
			const double onevalue = 1;
			double onemanvalue = Math.Pow( 2, 52 );

			if ( value == 0 )
			{
				s = 0;
				e = 0;
				m = 0;
			}
			else
			{
				if ( value >= 0 )
				{
					sign = 1;
					s = 0;
				}
				else
				{
					sign = -1;
					s = 1;
				}
				// Uses the same normalization as the single writer, with bias 1023 and e kept
				// between 0 and 2047.
				if ( ( ( value / sign ) >= expbase ) )
				{
					e = (uint) expshift - 1;
					do
					{
						e++;
						tmp = ( value / sign ) * Math.Pow( expbase, ( expshift - e ) );
						if ( tmp < expbase )
						{
							break;
						}
					}
					while ( e < ( 1024 + expshift ) );
				}
				else
				{
					if ( ( value / sign ) < onevalue )
					{
						e = ( uint ) expshift;
						do
						{
							e--;
							tmp = ( value / sign ) * Math.Pow( expbase, expshift - e );
							if ( tmp >= onevalue )
							{
								break;
							}
						}
						while ( e > ( -1023 + expshift ) );
					}
					else
					{
						e = ( uint ) expshift;
						tmp = ( value / sign );
					}
				}
				m = ( ulong ) ( ( double ) ( tmp - onevalue ) * onemanvalue );
			}
			// The exponent is split into 7 bits in data[7], beside the sign, and 4 bits in the top
			// of data[6], above the mantissa's top nibble.
			data[7] = ( byte ) ( ( e >> 4 ) & 0x7f );
			data[7] += ( byte ) ( ( s & 0x1 ) << 7 );
			data[6] = ( byte ) ( ( m >> 48 ) & 0xf );
			data[6] += ( byte ) ( ( e & 0xf ) << 4 );
			data[5] = ( byte ) ( ( m >> 40 ) & 0xff );
			data[4] = ( byte ) ( ( m >> 32 ) & 0xff );
			data[3] = ( byte ) ( ( m >> 24 ) & 0xff );
			data[2] = ( byte ) ( ( m >> 16 ) & 0xff );
			data[1] = ( byte ) ( ( m >> 8 ) & 0xff );
			data[0] = ( byte ) ( m & 0xff );
		}

		public static double I3EExtendedFromBytes( byte[] value )
		{
			if ( value.Length != 10 )
			{
				throw new ArgumentException( 
                    "The memoryprint of a extended is 10 bytes; This is not the case of this data." );
			}

			byte one = value[9];
			byte two = value[8];
			byte three = value[7];
			byte four = value[6];
			byte five = value[5];
			byte six = value[4];
			byte seven = value[3];
			byte eight = value[2];
			byte nine = value[1];
			byte ten = value[0];

			uint s;
			uint e;
			uint i;
			ulong m;
			// The sign is bit 7 of value[9], the 15-bit exponent is the low 7 bits of value[9]
			// plus all of value[8], and i is the explicit integer bit in bit 7 of value[7]; the
			// bias is 16383.
			s = ( uint ) ( ( one & 0x80 ) >> 7 );
			e = ( uint ) ( ( ( one & 0x7f ) << 8 ) + two );
			i = ( uint ) ( ( three & 0x80 ) >> 7 );
			// Fraction bits are read only down to value[1], and value[0] is ignored. The 55 bits
			// collected are shifted right by 3, so 52 remain, which is the precision a double can
			// hold.
			m = ( ulong ) ( ( ( ulong ) ( ( three & 0x7f ) ) << 48 ) + ( ( ulong ) four << 40 ) +
				( ( ulong ) five << 32 ) + ( ( ulong ) six << 24 ) + ( ( ulong ) seven << 16 ) +
				( ( ulong ) eight << 8 ) + ( ulong ) ( nine ) ) >> 3;

			double retval = 0;
			double man;
			double sign;
			const double expbase = 2;
			const double expshift = 16383;
			double ie = i;
			double onemanvalue = Math.Pow( 2, 52 );

			man = m / onemanvalue;

			if ( s == 0 )
			{
				sign = 1;
			}
			else
			{
				sign = -1;
			}

			// Exponents from 15360 to 17407 map to a finite double. Lower ones return 0, and
			// higher ones return infinity with the sign taken from s. Example: value[9] = 0x3F,
			// value[8] = 0xFF and value[7] = 0x80 give e = 16383 and i = 1, which yields 1.0.
			if ( e >= ( expshift - 1023 ) && e <= ( 1024 + expshift ) )
			{
				retval = sign * ( ie + man ) * Math.Pow( expbase, ( e - expshift ) );
			}
			else
			{
				if ( e < ( expshift - 1023 ) )
				{
					retval = 0;
				}
				else
				{
					if ( e > ( 1024 + expshift ) )
					{
						if ( s == 0 )
						{
							retval = Double.PositiveInfinity;
						}
						else
						{
							retval = Double.NegativeInfinity;
						}

					}
					else
					{
						if ( ( e == 0 ) && ( s == 0 ) )
						{
							retval = 0;
						}
						else
						{
							if ( ( e == 0 ) && ( s == 1 ) )
							{
								throw new ArgumentOutOfRangeException( "value", "Out of range for a Delphi's type Extended." );
							}
						}
					}
				}
			}
			return retval;
		}

		public static void I3EExtendedToBytes( double value, byte[] data )
		{
			if ( data.Length != 10 )
			{
				throw new ArgumentException( "The memoryprint of a extended is 10 bytes; This is not the case of this data." );
			}

			uint s;
			uint e;
			uint i;
			ulong m;
			double tmp = 0;
			double sign;

			const double expbase = 2;
			const double expshift = 16383;
			i = 1;
			double ie = i;
			double onemanvalue = Math.Pow( 2, 52 );

			if ( value == 0 )
			{
				s = 0;
				e = 0;
				m = 0;
			}
			else
			{
				// Infinities are written with exponent 17408, one above the largest value the
				// reader treats as finite, so reading them back yields infinity again.
				if ( value == Double.PositiveInfinity )
				{
					s = 0;
					e = 1024 + ( uint ) ( expshift ) + 1;
					m = 0;
				}
				else
				{
					if ( value == Double.NegativeInfinity )
					{
						s = 1;
						e = 1024 + ( uint ) ( expshift ) + 1;
						m = 1 << 19;

					}
					else
					{
						if ( value >= 0 )
						{
							sign = 1;
							s = 0;
						}
						else
						{
							sign = -1;
							s = 1;
						}
						if ( ( value / sign ) >= expbase )
						{
							e = ( uint ) expshift - 1;
							do
							{
								e++;
								tmp = ( value / sign ) * Math.Pow( expbase, ( expshift - e ) );
								if ( tmp < expbase )
								{
									break;
								}
							}
							while ( e < ( 1024 + expshift ) );
						}
						else
						{
							// Small values step e down while tmp stays below 1, going no lower
							// than 15360. If tmp is still below 1 at that point, the integer bit
							// is cleared and all of tmp goes into the mantissa.
							if ( ( value / sign ) < ie )
							{
								e = ( uint ) expshift;
								do
								{
									e--;
									tmp = ( value / sign ) * Math.Pow( expbase, expshift - e );
								}
								while ( tmp < ie && e > ( -1023 + expshift ) );
								if ( tmp < ie )
								{
									i = 0;
									ie = 0;
								}
							}
							else
							{
								e = (uint) expshift;
								tmp = ( value / sign );
							}
						}

						// ie is 1 or 0 here, so the stored mantissa is the fraction beyond the
						// integer bit, scaled by 2^52.
						m = ( ulong ) ( ( double ) ( tmp - ie ) * onemanvalue );
					}
				}
			}
			data[9] = ( byte ) ( ( e >> 8 ) & 0x7f );
			data[9] += ( byte ) ( ( s & 0x1 ) << 7 );
			data[8] = ( byte ) ( e & 0xff );
			// The 52-bit mantissa fills the low 7 bits of data[7] (with i in bit 7), all of
			// data[6] to data[2], and the top 5 bits of data[1]. The lowest 11 fraction bits,
			// including all of data[0], are always written as zero.
			data[7] = ( byte ) ( ( m >> 45 ) & 0x7f );
			data[7] += ( byte ) ( ( i & 0x1 ) << 7 );
			data[6] = ( byte ) ( ( m >> 37 ) & 0xff );
			data[5] = ( byte ) ( ( m >> 29 ) & 0xff );
			data[4] = ( byte ) ( ( m >> 21 ) & 0xff );
			data[3] = ( byte ) ( ( m >> 13 ) & 0xff );
			data[2] = ( byte ) ( ( m >> 5 ) & 0xff );
			data[1] = ( byte ) ( ( m & 0x1f ) << 3 );
			data[0] = ( byte ) 0;
		}
	}
}
