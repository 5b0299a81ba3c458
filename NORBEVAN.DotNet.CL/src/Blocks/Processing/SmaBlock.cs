/*
 * Computes a simple moving average of one input series over windows of N points, where N is an
 * integer of at least 2 read from the first parameter. DoWork emits one average per full window,
 * indexed by the window's first point. InvalidParametersReview repeats the N >= 2 bound, with
 * separate messages for non-integers and for 1, and returns null when nothing is flagged.
 */
namespace NORBEVAN.DotNet.CL.Blocks.Processing
{
    using System;
	using System.Linq;
    using System.ComponentModel;
    using NORBEVAN.DotNet.CL.Blocks.Common;
    using NORBEVAN.DotNet.CL.Exceptions;
    using NORBEVAN.DotNet.CL.Utilities.Misc;

    public class SmaBlock : Block
    {
        protected override bool ParseParameters()
        {
            int n;
            if (!int.TryParse(Parameters[0], out n)) return false;
            N = n;
            // N is stored before the range check, so a rejected value such as 1 stays in N while
            // false is returned.
            return N >= 2;
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            var bgWorker = sender as BackgroundWorker;
            if (bgWorker == null)
                throw new UnspecifiedBackgroundWorkerContextException();

            var xs = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            // Output has one entry for each full window; e.g. 10 points with N=3 give 8 averages.
            var l = xs.Length - N + 1;
            // An input shorter than N yields one empty series rather than an error.
            if (l < 1) { e.Result = new double[][] { new double[0] }; return; }
            var sma = new double[l];
            // Runs from the last window down, so progress reaches 100 at i=0. With 8 windows the
            // first report is 12, because Convert.ToInt32 rounds 12.5 to the even value.
            for (var i = l - 1; i >= 0; i--) 
            {
                if (bgWorker.CancellationPending) return;
                bgWorker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(l - i) / Convert.ToDouble(l)));

                // Every window here holds exactly N items, since i+N is never above the input
                // length.
                var xa = xs.Skip(i).Take(N).ToArray();
                sma[i] = xa.Average();
            }

            e.Result = new double[][] { sma };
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
                    var n = -1;
                    try { n = int.Parse(Parameters[0]); success = true; }
                    catch { success = false; }

                    // Non-integers and values below 1 get the first message, so only 1 reaches the
                    // domain check below.
                    review[0] = !success || n < 1 ? "Invalid natural number designation" : null;
                    if (review[0] == null && n < 2)
                        review[0] = "Argument out of domain";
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
