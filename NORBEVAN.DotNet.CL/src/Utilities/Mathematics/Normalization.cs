using System;
using System.Collections.Generic;
using System.Linq;

using NORBEVAN.DotNet.CL.Exceptions;

namespace NORBEVAN.DotNet.CL.Utilities.Mathematics
{
	/// <summary>
	/// Normalizes values of vectors, signals or price samples to a wide-open range.
	/// </summary>
	public static class Normalization
	{
		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Normalizes given x value from a wide-open DOUBLE range [low, high] to a new range (default: [0, 1]).
		/// </summary>
		public static double Normalize(
			this double x,
			double dataLow,
			double dataHigh,
			double normalizedLow = 0,
			double normalizedHigh = 1 )
		{
			// Both ranges must be strictly increasing and x must lie inside the data range, so the
			// divisor is never zero and the result stays within the target range.
			if( ( dataLow >= dataHigh ) ||
				( normalizedLow >= normalizedHigh ) ||
				( x > dataHigh || x < dataLow ) )
				throw new IncorrectParametersRelationException();

			// Linear map, e.g. x = 5 in [0, 10] onto [0, 1] gives 0.5.
			var normalizedDouble = ( x - dataLow ) / ( dataHigh - dataLow ) *
				( normalizedHigh - normalizedLow ) + normalizedLow;

			return normalizedDouble;
		}

		/// <summary>
		/// Normalizes a signed double value belonging to a wide open double range
		/// based on corresponding absolute limit value.
		/// </summary>
		public static double NormalizeS( this double x, double dataAbsLim )
		{
			// Magnitude is scaled into [0, 0.9] and the sign reapplied, so output lies in [-0.9,
			// 0.9]; |x| above dataAbsLim throws from Normalize.
			if( x > 0 )
				return Normalization.Normalize( Math.Abs( x ), 0, dataAbsLim, 0, 0.9 );

			if( x < 0 )
				return -Normalization.Normalize( Math.Abs( x ), 0, dataAbsLim, 0, 0.9 );

			return 0;
		}

		/// <summary>
		/// Denormalizes given y value belonging to a new range (default: [0, 1]) back onto original range [low, high].
		/// </summary>
		public static double Denormalize(
			this double x,
			double dataLow,
			double dataHigh,
			double normalizedLow = 0,
			double normalizedHigh = 1 )
		{
			if( ( dataLow >= dataHigh ) ||
				( normalizedLow >= normalizedHigh ) ||
				( x > normalizedHigh || x < normalizedLow ) )
				throw new IncorrectParametersRelationException();

			// Algebraic inverse of Normalize: 0.5 from [0, 1] back onto [0, 10] gives (-10 * 0.5 -
			// 0 + 0) / -1 = 5.
			double denormalizedDouble =
				( ( dataLow - dataHigh ) * x -
				normalizedHigh * dataLow + dataHigh * normalizedLow ) /
				( normalizedLow - normalizedHigh );

			return denormalizedDouble;
		}

		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Normalizes a collection of DOUBLE values from a wide-open range [dataLow, dataHigh] 
		/// linked to corresponding DateTimeVlaues for 'd_t' DateTime key to a new range (default: [0, 1]).
		/// </summary>
		public static Dictionary<DateTime, double> Normalize(
			this Dictionary<DateTime, double> x,
			double dataLow,
			double dataHigh,
			double normalizedLow = 0,
			double normalizedHigh = 1 )
		{
			if( ( dataLow >= dataHigh ) ||
				( normalizedLow >= normalizedHigh ) )
				throw new IncorrectParametersRelationException();

			// Any value outside the data range throws from the scalar overload and no partial
			// dictionary is returned.
			var normalisedDictionary = x.ToDictionary(
				kvp => kvp.Key,
				kvp => Normalization.Normalize( kvp.Value, dataLow, dataHigh, normalizedLow, normalizedHigh ) );

			return normalisedDictionary;
		}

		/// <summary>
		/// Denormalizes a collection of DOUBLE values from a new range (default: [0, 1]) 
		/// linked to corresponding DateTimeVlaues for 'd_t' DateTime key back onto original range [dataLow, dataHigh].
		/// </summary>
		public static Dictionary<DateTime, double> Denormalize(
			this Dictionary<DateTime, double> x,
			double dataLow,
			double dataHigh,
			double normalizedLow = 0,
			double normalizedHigh = 1 )
		{
			if( ( dataLow >= dataHigh ) ||
				( normalizedLow >= normalizedHigh ) )
				throw new IncorrectParametersRelationException();

			// Each value must lie within the normalized range or the scalar overload throws.
			var denormalizedDictionary = x.ToDictionary(
				kvp => kvp.Key,
				kvp => Normalization.Denormalize( kvp.Value, dataLow, dataHigh, normalizedLow, normalizedHigh ) );

			return denormalizedDictionary;
		}
	}
}
