using System;
using System.Collections.Generic;
using System.Linq;

using NORBEVAN.DotNet.CL.Exceptions;

namespace NORBEVAN.DotNet.CL.Utilities.Mathematics
{
	/// <summary>
	/// Calculates correlation values of input arrays of vectors. Arrays must have the same dimensions.
	/// </summary>
	public static class Correlation
	{
		/// <summary>
		/// Converts elements of the input array into their ranks: 1, 2, 3...
		/// Elements with the same value should have the same rank however elements with lower value
		/// should still get lower ranks, e.g.
		/// 
		/// output       {  6,   2,   4,   1,   5,   3 }
		/// input       9.4, 7.5, 8.8, 4.5, 9.1, 8.1, 
		/// 
		/// That caused we cannot simply use Linq's "orderby". Elements should be sorted from 
		/// lower to greater.
		/// </summary>
		/// <param name="input">Array to be converted into ranks</param>
		/// <example>
		/// { 4.1, 2.8, 3.6, 2.8, 3.3, 4.3, 3.7, 3.8, 4.2, 2.9 }.ToRanks()
		/// returns:
		/// 	{ 7, 1, 4, 1, 3, 9, 5, 6, 8, 2 }
		/// </example>
		public static int[] ToRanks( this double[] input )
		{
			int i, rank;
			var ranks = new Dictionary<double, int>();
			var output = new int[ input.Length ];

			// Distinct values are visited in ascending order, so each new value gets the next
			// dense rank; ties share one rank and no gaps follow, e.g. {2.8, 2.8, 2.9} gives {1,
			// 1, 2}.
			foreach( var item in input.OrderBy( d => d ).Where( d => !ranks.ContainsKey( d ) ) )
			{
				// Values.Max() rescans the dictionary for every distinct value, so ranking grows
				// quadratically with the number of distinct values.
				rank = ranks.Count > 0 ? ranks.Values.Max() + 1 : 1;
				ranks.Add( item, rank );
			}

			// Every input value is a key because the dictionary was built from the same array, so
			// this lookup cannot miss.
			for( i = 0; i < input.Length; i++ )
				output[ i ] = ranks[ input[ i ] ];

			return output;
		}

		/// <summary>
		/// Provides Pearson's correlation coefficient of two arrays of values.
		/// </summary>
		/// <param name="subject">First set of values.</param>
		/// <param name="reference">Second set of values.</param>
		/// <returns>Cefficient of how these arrays are correlated.</returns>
		/// <example>
		/// double cafCorrelation = bitcoins.ToPearsonWith( cafeCoffee );
		/// </example>
		public static double ToPearsonWith( this double[] subject, double[] reference )
		{
			if( subject.Length != reference.Length )
				throw new DifferentInputSetsLengthsException();

			// Average throws on an empty array, so empty input fails here after the length check
			// passes.
			var subjectAverage = subject.Average();
			var referenceAverage = reference.Average();

			// Numerator is the sum of co-deviations; the denominator is the square root of the
			// product of both sums of squared deviations.
			var chiUp = subject.Zip( reference, ( x1, y1 ) => ( x1 - subjectAverage ) * ( y1 - referenceAverage ) ).Sum();
			var chiDownL = subject.Sum( x => Math.Pow( x - subjectAverage, 2 ) );
			var chiDownR = reference.Sum( y => Math.Pow( y - referenceAverage, 2 ) );

			var chiDownFull = Math.Sqrt( chiDownL * chiDownR );

			// If either array is constant its squared-deviation sum is zero, and the division
			// yields NaN.
			var pearson = chiUp / chiDownFull;

			return pearson;
		}

		/// <summary>
		/// Provides Spearman's correlation coefficient of two arrays of values.
		/// </summary>
		/// <param name="subject">First set of values.</param>
		/// <param name="reference">Second set of values.</param>
		/// <returns>Cefficient of how these arrays are correlated.</returns>
		/// <example>
		/// double cafCorrelation = bitcoins.ToSpearmanWith( cafeCoffee );
		/// </example>
		public static double ToSpearmanWith( this double[] subject, double[] reference )
		{
			if( subject.Length != reference.Length )
				throw new DifferentInputSetsLengthsException();

			// Each value's rank is the count of smaller values plus the mean of the places its ties
			// take, e.g. {2.8, 2.8, 2.9} gives {1.5, 1.5, 3}; the ranks are passed to Pearson.
			var subjectRanks = subject.Select( x => subject.Count( d => d < x ) + ( subject.Count( d => d == x ) + 1 ) / 2.0 ).ToArray();
			var referenceRanks = reference.Select( y => reference.Count( d => d < y ) + ( reference.Count( d => d == y ) + 1 ) / 2.0 ).ToArray();

			return subjectRanks.ToPearsonWith( referenceRanks );
		}

	}
}
