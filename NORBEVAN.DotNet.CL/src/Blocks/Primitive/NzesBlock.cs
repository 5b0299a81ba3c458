/*
 * Maps each point of the first input through Normalization.NormalizeS with the constant DataLim.
 * It returns one output series of the same length, filled from last to first on the background
 * worker, and stops on cancellation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Mathematics;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Primitive
{
    public class NzesBlock : Block
    {
        /// <summary>
        /// Passed unchanged as the second argument of every NormalizeS call.
        /// </summary>
        private double DataLim { get; set; }
        protected override bool ParseParameters()
        {
            // Parsing uses the current culture, as does the review below, so the decimal separator
            // follows it.
            if (!double.TryParse(Parameters[0], out var Parsed))
            {
                return false;
            }
            DataLim = Parsed;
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
            // An empty input gives an empty output.
            var Size = PretransResult.Length;
            var PointsArray = new double[Size];
            for (var i = Size - 1; i >= 0; i--)
            {
                if (bw.CancellationPending) { return; }
                // PretransResult.Length equals Size here, so progress runs from 100 / Size up to
                // 100.
                bw.ReportProgress(Convert.ToInt32(100.0 * Convert.ToDouble(Size - i) / Convert.ToDouble(PretransResult.Length)));
                PointsArray[i] = Normalization.NormalizeS(PretransResult[i], DataLim);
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
