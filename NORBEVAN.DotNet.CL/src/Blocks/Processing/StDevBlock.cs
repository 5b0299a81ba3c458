/*
 * Computes the StDev of one input series over a window of N points starting at each index, giving
 * an output as long as the input. N is an integer of at least 2 read from the first parameter.
 * InvalidParametersReview applies that bound, with separate messages for non-integers and for 1,
 * and returns null when nothing is flagged.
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

    public class StDevBlock : Block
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
            // A null first output is rejected here with an explicit exception before its length is
            // read.
            if (xs == null) throw new NullReferenceException();

            var l = xs.Length;
            // An input shorter than N yields one empty series rather than an error.
            if (l < N) { e.Result = new double[][] { new double[0] }; return; }

            var std = new double[l];
            for (var i = l - 1; i >= 0; i--)
            {
                if (bgWorker.CancellationPending) return;
                bgWorker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(l - i) / Convert.ToDouble(l)));

                // Windows shrink near the end. With 5 points and N=3, std[0] to std[2] use three
                // values, std[3] uses two and std[4] uses one.
                var xa = xs.Skip(i).Take(N).ToArray();
                std[i] = xa.StDev();
            }

            e.Result = new double[][] { std };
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
