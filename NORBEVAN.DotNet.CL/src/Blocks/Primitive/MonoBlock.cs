/*
 * Produces a single output of i × Slope with as many points as the first input; the input is read
 * only for its length, not for its values.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Primitive
{
    public class MonoBlock : Block
    {
        /// <summary>
        /// Step of the line: Slope 0.5 gives 0, 0.5, 1.0, 1.5 and so on.
        /// </summary>
        private double Slope { get; set; }
        protected override bool ParseParameters()
        {
            // Parsing uses the current culture, as does the review below, so the decimal separator
            // follows it.
            if (!double.TryParse(Parameters[0], out var Parsed))
            {
                return false;
            }
            Slope = Parsed;
            return true;
        }
        protected override void DoWork(Object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            if (bw == null)
            {
                throw new UnspecifiedBackgroundWorkerContextException();
            }
            var PretransResult = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            // A null input throws here, while an empty input gives an empty output.
            if (PretransResult == null) { throw new NullReferenceException(); }
            var Size = PretransResult.Length;
            var PointsArray = new double[Size];
            // Points are filled from last to first, and progress is 100 × (Size − i) / Size.
            for (var i = Size - 1; i >= 0; i--)
            {
                if (bw.CancellationPending) { return; }
                bw.ReportProgress(Convert.ToInt32(100.0 * Convert.ToDouble(Size - i) / Convert.ToDouble(Size)));
                PointsArray[i] = i * Slope;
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
                    Double Parsed = Double.NaN;
                    try { Parsed = Double.Parse(Parameters[0]); Parsable = true; }
                    catch { Parsable = false; }
                    // A value that parses is still rejected when it is NaN or infinite.
                    Result[0] = (!Parsable || Double.IsNaN(Parsed) || Double.IsInfinity(Parsed)) ? "Invalid real number designation" : null;
                }
                return Result.All(string.IsNullOrWhiteSpace) ? null : Result;
            }
        }
    }
}
