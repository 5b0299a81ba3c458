/*
 * Computes, for each window of N points, the ToPearsonWith value of the two input series' windows
 * that start at the same index. N is an integer of at least 2 read from the first parameter. The
 * output is N-1 points shorter than the shorter input. InvalidParametersReview mirrors the N >= 2
 * rule of ParseParameters with its own messages and returns null when nothing is flagged.
 */
namespace NORBEVAN.DotNet.CL.Blocks.Processing
{
    using System;
	using System.Linq;
    using System.ComponentModel;
    using NORBEVAN.DotNet.CL.Blocks.Common;
    using NORBEVAN.DotNet.CL.Exceptions;
    using NORBEVAN.DotNet.CL.Utilities.Misc;
	using NORBEVAN.DotNet.CL.Utilities.Mathematics;

    public class PearsonBlock : Block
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
            var ys = Inputs[1].Item1.Outputs[Inputs[1].Item2];
            // One output for every full window of N points in the shorter input, so both windows
            // hold N points at every i.
            var rho = new double[Math.Max(Math.Min(xs.Length, ys.Length) - N + 1, 0)];
            // Inputs shorter than N yield one empty series instead of an error.
            if (rho.Length < 1) { e.Result = new double[][] { new double[0] }; return; }

            for (var i = rho.Length - 1; i >= 0; i--)
            {
                if (bgWorker.CancellationPending) return;
                bgWorker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(rho.Length - i) / Convert.ToDouble(rho.Length)));
                // For example, 10 and 8 points with N=3 give 6 outputs, and rho[5] uses points 5,
                // 6 and 7 of both inputs.
                var xa = xs.Skip(i).Take(N).ToArray();
                var ya = ys.Skip(i).Take(N).ToArray();

                rho[i] = xa.ToPearsonWith(ya);
            }

            e.Result = new double[][] { rho };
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
