/*
 * Multiplies the first input point by point by an optional second input, and then by the constant
 * Quotient, giving one output. The output length is that of the first input, or the shorter of the
 * two when the second input is used. DoWork runs on the background worker and stops on
 * cancellation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Primitive
{
    public class MultiBlock : Block
    {
        private double Quotient { get; set; }
        protected override bool ParseParameters()
        {
            if (!double.TryParse(Parameters[0], out var Parsed))
            {
                return false;
            }
            Quotient = Parsed;
            return true;
        }
        protected override void DoWork(Object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            if (bw == null)
            {
                throw new UnspecifiedBackgroundWorkerContextException();
            }
            var InputArray = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            if (InputArray == null) { throw new NullReferenceException(); }
            // The second input is used only when there is more than one input and that entry is
            // not null. If its output is null, it is treated as absent too.
            var QuotientArray = Inputs.Length > 1 && Inputs[1] != null ? Inputs[1].Item1.Outputs[Inputs[1].Item2] : null;
            // For inputs of lengths 5 and 3, Size is 3, and the first input's last two points are
            // dropped.
            var Size = QuotientArray == null ? InputArray.Length : Math.Min(InputArray.Length, QuotientArray.Length);
            var PointsArray = new double[Size];
            // For inputs [2, 3] and [4, 5] with Quotient 0.5, the output is [4, 7.5]; without the
            // second input it is [1, 1.5].
            for (var i = Size - 1; i >= 0; i--)
            {
                if (bw.CancellationPending) { return; }
                bw.ReportProgress(Convert.ToInt32(100.0 * Convert.ToDouble(Size - i) / Convert.ToDouble(Size)));
                // Quotient is applied after the element product.
                PointsArray[i] = (QuotientArray == null ? InputArray[i] : InputArray[i] * QuotientArray[i]) * Quotient;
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
