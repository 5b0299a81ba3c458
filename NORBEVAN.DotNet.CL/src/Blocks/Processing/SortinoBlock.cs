/*
 * For each point of two input series, divides the first input minus the second at that point by
 * the StNegDev value of the first input over a window of N points starting there. The output has
 * the length of the shorter input. N is an integer of at least 2 read from the first parameter.
 * InvalidParametersReview applies the same bound with its own messages and returns null when
 * nothing is flagged.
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

    public class SortinoBlock : Block
    {
        protected override bool ParseParameters()
        {
            int n;
            if (!int.TryParse(Parameters[0], out n)) return false;
            N = n;
            // N is stored before the range check, so a rejected value stays in N while false is
            // returned.
            return N >= 2;
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            var bgWorker = sender as BackgroundWorker;
            if (bgWorker == null)
                throw new UnspecifiedBackgroundWorkerContextException();

            var xs = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            var ys = Inputs[1].Item1.Outputs[Inputs[1].Item2];
            var st = new double[Math.Min(xs.Length, ys.Length)];
            // An input shorter than N yields one empty series rather than an error.
            if (st.Length < N) { e.Result = new double[][] { new double[0] }; return; }

            for (var i = st.Length - 1; i >= 0; i--) 
            {
                if (bgWorker.CancellationPending) return;
                bgWorker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(st.Length - i) / Convert.ToDouble(st.Length)));
                // Windows shrink near the end. With 6 points and N=4, i=3 holds three values, i=4
                // holds two and i=5 holds one, so StNegDev sees fewer than N items there.
                var sa = xs.Skip(i).Take(N).ToArray();

                st[i] = (xs[i] - ys[i]) / sa.StNegDev();
            }

            e.Result = new double[][] { st };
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
