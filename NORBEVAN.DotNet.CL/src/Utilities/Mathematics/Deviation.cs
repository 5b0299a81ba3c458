using System;
using System.Linq;

namespace NORBEVAN.DotNet.CL.Utilities.Mathematics
{
	/// <summary>
	/// Calculates Positive, Negative or Standard deviation of an array of vectors.
	/// </summary>
	public static class Deviation
	{

		/// <summary>
		/// Returns standard deviation.
		/// </summary>
		public static double StDev( this double[] subject )
		{
			var subjectAverage = subject.Average();
			var squared = subject
				.Select( d => d - subjectAverage )
				.Select( d => Math.Pow( d, 2 ) )
				.ToArray();

			// Divides by the count (population form), not count minus one; {1, 3} gives sqrt(1) =
			// 1.
			var standardDeviation = Math.Sqrt( squared.Average() );

			return standardDeviation;
		}

		/// <summary>
		/// Returns negative deviation.
		/// </summary>
		public static double StNegDev( this double[] subject )
		{
			var subjectAverage = subject.Average();

			var deviations =
				from d in subject
				select d - subjectAverage ;

			var negDeviations =
				from d in deviations
				where d < 0
				select Math.Pow( d, 2 );

			// Only values below the mean contribute, averaged over their own count; if none lie
			// below, the deviation is 0.
			var standardNegDeviation = Math.Sqrt( negDeviations.DefaultIfEmpty( 0 ).Average() );

			return standardNegDeviation;
		}

		/// <summary>
		/// Returns positive deviation.
		/// </summary>
		public static double StPosDev( this double[] subject )
		{
			var subjectAverage = subject.Average();

			var deviations =
				from d in subject
				select d - subjectAverage;

			var posDeviations =
				from d in deviations
				where d > 0
				select Math.Pow( d, 2 );

			// Averaged over values above the mean only; a constant array has none, so Average
			// throws.
			var standardPosDeviation = Math.Sqrt( posDeviations.Average() );

			return standardPosDeviation;
		}
	}
}
