/*
 * Builds one output series by moving the first input's values N places, where N is any integer
 * read from the first parameter, and filling positions that fall outside the input with NaN.
 * ParseParameters stores N. DoWork reads the linked output through Inputs and hands back a single
 * series as e.Result. InvalidParametersReview returns null when every entry is blank, so callers
 * test for null rather than scan the array.
 */
namespace NORBEVAN.DotNet.CL.Blocks.Primitive
{
    using System;
    using System.Linq;
    using System.ComponentModel;
    using NORBEVAN.DotNet.CL.Blocks.Common;
    using NORBEVAN.DotNet.CL.Exceptions;
    using NORBEVAN.DotNet.CL.Utilities.Misc;

    public class ShiftBlock : Block
    {
        /// <summary>
        /// Any integer is accepted, including zero and negatives, since a shift has no domain bound
        /// here.
        /// </summary>
        protected override bool ParseParameters()
        {
            int n;
            if (!int.TryParse(Parameters[0], out n)) return false;
            N = n;
            return true;
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            var bgWorker = sender as BackgroundWorker;
            if (bgWorker == null)
                throw new UnspecifiedBackgroundWorkerContextException();

            var xs = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            var yl = xs.Length;
            var ys = new double[yl];
            // Walks from the last index down, so progress grows from 100/length at the first step
            // to 100 at index 0.
            for (var i = xs.Length - 1; i >= 0; i--)
            {
                if (bgWorker.CancellationPending) return;
                bgWorker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(xs.Length - i) / Convert.ToDouble(xs.Length)));

                // Output i takes input i+N. With N=2 and five inputs, ys[0]=xs[2], and ys[3] and
                // ys[4] are NaN. A negative N pulls earlier values instead and leaves the front
                // NaN.
                var j = i + N;
                ys[i] = j >= 0 && j < yl ? xs[j] : double.NaN;
            }

            e.Result = new double[][] { ys };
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
                    try { int.Parse(Parameters[0]); success = true; }
                    catch { success = false; }

                    review[0] = !success ? "Invalid integer number designation" : null;
                }
                return !review.All(string.IsNullOrWhiteSpace) ? review : null;
            }
        }

        int N
        {
            get;
            set;
        }
    }
}
