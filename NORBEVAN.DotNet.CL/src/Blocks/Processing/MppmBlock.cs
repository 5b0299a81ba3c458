/*
 * Builds one series of rolling Risk.Mppm values from two inputs, the first taken as Y and the
 * second as X. ParseParameters stores N, Ρ and Δt, and DoWork uses them on the background worker,
 * walking the points from last to first with progress reports and stopping on cancellation. Both
 * inputs are cut to the shorter length, and inputs shorter than N give one empty series.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;
using NORBEVAN.DotNet.CL.Utilities.Mathematics;

namespace NORBEVAN.DotNet.CL.Blocks.Processing
{
    /// <summary>
    /// Rolling risk-adjusted performance measure. Each output point passes a window of up to N Y
    /// values starting at i, together with the X values of the same window, to Risk.Mppm.
    /// </summary>
    public class MppmBlock : Block
    {
        /// <summary>
        /// Window length; ParseParameters accepts only 2 or more.
        /// </summary>
        private int N { get; set; }
        /// <summary>
        /// Passed unchanged as the third argument of Risk.Mppm.
        /// </summary>
        private double Ρ { get; set; }
        /// <summary>
        /// Passed unchanged as the fourth argument of Risk.Mppm.
        /// </summary>
        private double Δt { get; set; }
        /// <summary>
        /// Each slot must parse, or false is returned at once. N is checked only after all three
        /// have parsed, and the signs of Ρ and Δt are not checked here.
        /// </summary>
        protected override bool ParseParameters()
        {
            if (!int.TryParse(Parameters[0], out var ParsedN))
            {
                return false;
            }
            N = ParsedN;
            if (!double.TryParse(Parameters[1], out var ParsedΡ))
            {
                return false;
            }
            Ρ = ParsedΡ;
            if (!double.TryParse(Parameters[2], out var ParsedΔt))
            {
                return false;
            }
            Δt = ParsedΔt;
            return N >= 2;
        }
        protected override void DoWork(Object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            if (bw == null)
            {
                throw new UnspecifiedBackgroundWorkerContextException();
            }
            var YValues = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            var XValues = Inputs[1].Item1.Outputs[Inputs[1].Item2];
            // For Y of 100 points and X of 90, Size is 90.
            var Size = Math.Min(YValues.Length, XValues.Length);
            if (Size < N) { e.Result = new[] { new double[0] }; return; }
            var PointsArray = new double[Size];
            // For Size 10 and N 4, point 0 uses indices 0–3, point 7 uses 7–9 and point 9 uses
            // only index 9.
            for (var i = Size - 1; i >= 0; i--)
            {
                if (bw.CancellationPending) { return; }
                bw.ReportProgress(Convert.ToInt32(100.0 * Convert.ToDouble(Size - i) / Convert.ToDouble(Size)));
                // Windows near the end are truncated, both to the shorter input. At i = Size − 1
                // only one point is passed, not N.
                var Points = YValues.Skip(i).Take(Math.Min(N, Size - i)).ToArray();
                // The X window is taken with the Y window's length, so both arrays passed to
                // Risk.Mppm are always the same size.
                PointsArray[i] = Risk.Mppm(Points, XValues.Skip(i).Take(Points.Length).ToArray(), Ρ, Δt);
            }
            e.Result = new[] { PointsArray };
        }
        public override String[] InvalidParametersReview
        {
            get
            {
                var Result = new String[BlockTypeDesctiptor.ParametersQty];
                Util.InitErrorsArray(Result, Parameters);
                if (Parameters != null && Parameters.Length > 0 && !string.IsNullOrWhiteSpace(Parameters[0]))
                {
                    Boolean Parsable;
                    Int32 Parsed = -1;
                    try { Parsed = Int32.Parse(Parameters[0]); Parsable = true; }
                    catch { Parsable = false; }
                    Result[0] = !Parsable || Parsed < 1 ? "Invalid natural number designation" : null;
                    // An integer 1 passes the natural-number check but fails this one, so 1
                    // reports out of domain while 0 reports an invalid natural number.
                    if (Result[0] == null && Parsed < 2) { Result[0] = "Argument out of domain"; }
                }
                if (Parameters != null && Parameters.Length > 1 && !string.IsNullOrWhiteSpace(Parameters[1]))
                {
                    Boolean Parsable;
                    Double Parsed = Double.NaN;
                    try { Parsed = Double.Parse(Parameters[1]); Parsable = true; }
                    catch { Parsable = false; }
                    Result[1] = (!Parsable || Double.IsNaN(Parsed) || Double.IsInfinity(Parsed)) ? "Invalid real number designation" : null;
                    // A value that parses must also be strictly positive; the same rule applies to
                    // Δt below.
                    if (Result[1] == null && Parsed <= 0.0) { Result[1] = "Invalid positive number designation"; }
                }
                if (Parameters != null && Parameters.Length > 2 && !string.IsNullOrWhiteSpace(Parameters[2]))
                {
                    Boolean Parsable;
                    Double Parsed = Double.NaN;
                    try { Parsed = Double.Parse(Parameters[2]); Parsable = true; }
                    catch { Parsable = false; }
                    Result[2] = (!Parsable || Double.IsNaN(Parsed) || Double.IsInfinity(Parsed)) ? "Invalid real number designation" : null;
                    if (Result[2] == null && Parsed <= 0.0) { Result[2] = "Invalid positive number designation"; }
                }
                return Result.All(string.IsNullOrWhiteSpace) ? null : Result;
            }
        }
    }
}
