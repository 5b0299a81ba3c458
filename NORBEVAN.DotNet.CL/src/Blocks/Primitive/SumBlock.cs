/*
 * Adds a constant, read from the first parameter, to the first input series, and adds a second
 * input series point by point when one is linked. DoWork uses the shorter length when both inputs
 * are present and hands back a single output series. InvalidParametersReview flags parameter text
 * that does not parse as a finite real number, and returns null when nothing is flagged.
 */
namespace NORBEVAN.DotNet.CL.Blocks.Primitive
{
    using System;
    using System.Linq;
    using System.ComponentModel;
    using NORBEVAN.DotNet.CL.Blocks.Common;
    using NORBEVAN.DotNet.CL.Exceptions;
    using NORBEVAN.DotNet.CL.Utilities.Misc;

    public class SumBlock : Block
    {
        protected override bool ParseParameters()
        {
            double item;
            if (!double.TryParse(Parameters[0], out item)) return false;
            Item = item;
            return true;
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            var bgWorker = sender as BackgroundWorker;
            if (bgWorker == null)
                throw new UnspecifiedBackgroundWorkerContextException();

            var xs = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            // A null first output is rejected here with an explicit exception before its length is
            // read.
            if (xs == null) throw new NullReferenceException();

            // The second input is optional: with fewer than two inputs, or a null second link,
            // only the constant is added.
            var ys = Inputs.Length > 1 && Inputs[1] != null ? Inputs[1].Item1.Outputs[Inputs[1].Item2] : null;
            // For example, xs=[1,2,3], ys=[10,20] and Item=0.5 give two outputs, [11.5, 22.5].
            var l = ys == null ? xs.Length : Math.Min(xs.Length, ys.Length);
            var sum = new double[l];

            for (var i = l - 1; i >= 0; i--)
            {
                if (bgWorker.CancellationPending) return;
                // Progress is computed over l rather than xs.Length, so it still reaches 100 at
                // index 0 when the second input is shorter.
                bgWorker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(l - i) / Convert.ToDouble(l)));

                sum[i] = (ys == null ? xs[i] : xs[i] + ys[i]) + Item;
            }

            e.Result = new double[][] { sum };
        }

        public override string[] InvalidParametersReview
        {
            get
            {
                var review = new string[BlockTypeDesctiptor.ParametersQty];
                review.InitErrorsArray(Parameters);

                if (Parameters != null && Parameters.Length > 0 && !string.IsNullOrWhiteSpace(Parameters[0]))
                {
                    var success = false;
                    var n = double.NaN;
                    try { n = double.Parse(Parameters[0]); success = true; }
                    catch { success = false; }

                    // NaN and infinity parse without error, but they are still reported as
                    // invalid.
                    review[0] = !success || double.IsNaN(n) || double.IsInfinity(n) ? "Invalid real number designation" : null;
                }
                return !review.All(string.IsNullOrWhiteSpace) ? review : null;
            }
        }

        double Item
        {
            get;
            set;
        }
    }
}
