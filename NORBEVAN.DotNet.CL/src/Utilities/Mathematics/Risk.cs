using System;
using NORBEVAN.DotNet.CL.Exceptions;

namespace NORBEVAN.DotNet.CL.Utilities.Mathematics
{
	/// <summary>
	/// Provides estimation of risk (Mark-to-market risk) exposure coefficients.
	/// </summary>
	public static class Risk
	{
		/// <summary>
		/// Calculates Mark-to-market potential risk (MPPM) exposure on FX.
		/// </summary>
		/// <param name="subject">Values that trade position is about to and had been trading on.</param>
		/// <param name="reference">Sample factor of a trade peer (e.g. USD rate).</param>
		/// <param name="ρ">Risk aversion level.</param>
		/// <param name="δt">Time range of this trade (a day, a week, a month...)</param>
		public static double Mppm( this double[] subject, double[] reference, double ρ, double δt )
		{
			if( subject.Length != reference.Length )
				throw new DifferentInputSetsLengthsException();

			// ρ equal to 1 divides by zero.
			var timeTimesRo = 1 / ( ( 1 - ρ ) * δt );

			double cumulative = 0;

			for( var i = 0; i < subject.Length; i++ )
				cumulative += Math.Pow( ( 1 + subject[ i ] ) / ( 1 + reference[ i ] ), 1 - ρ );

			// Log of the mean term; an empty array gives 0 / 0 and so NaN.
			var mppm = timeTimesRo * Math.Log( cumulative / subject.Length );

			return mppm;
		}

	}
}
