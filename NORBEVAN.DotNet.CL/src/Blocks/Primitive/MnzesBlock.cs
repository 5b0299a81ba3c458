/*
 * Rescales each input value by the largest magnitude found in the window of N values that starts
 * at it, passing both to Normalization.NormalizeS. The result is one output array with one value
 * per full window. Work runs from the last window down, reporting progress and stopping early on
 * cancellation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Mathematics;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Primitive {

    public class MnzesBlock : Block {

        /// <summary>
        /// N is stored even when it is below 2. Only the return value signals rejection.
        /// </summary>
        protected override bool ParseParameters() {
            int res;
            if(!int.TryParse(Parameters[0], out res)) {
                return false;
            }

            N = res;
            return N >= 2;
        }

        protected override void DoWork(object sender, DoWorkEventArgs e) {

            BackgroundWorker worker = sender as BackgroundWorker;
            if(worker == null) throw new UnspecifiedBackgroundWorkerContextException();

            double[] input   = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            // One result for every window of N elements that lies fully inside the input; with 10
            // inputs and N = 3 there are 8 results.
            int length       = input.Length - N + 1;
            // An input shorter than N yields a single empty output array rather than an error.
            if (length < 1) {
                e.Result = new[] { new double[0] };
                return;
            }
            var result       = new double[length];

            for(int i = length - 1; i >= 0; i--) {
                if(worker.CancellationPending) { return; }
                worker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(length - i) / Convert.ToDouble(length)));
                // The window covers indexes i through i + N - 1. For input 1, -4, 2 and N = 3,
                // denom is max(|2|, |-4|) = 4.
                var localbox = input.Skip(i).Take(N).ToArray();
                double denom = Math.Max(Math.Abs(localbox.Max()), Math.Abs(localbox.Min()));
                result[i] = Normalization.NormalizeS(input[i], denom);
            }

            e.Result = new double[][] { result };

        }

        /// <summary>
        /// Returns null when there is nothing to report. A non-integer or a value below 1 gets the
        /// natural-number message, and 1 is reported as out of domain.
        /// </summary>
        public override string[] InvalidParametersReview {
            get {
                var result = new string[BlockTypeDesctiptor.ParametersQty];
                result.InitErrorsArray(Parameters);
                if(Parameters != null && Parameters.Length > 0 && !string.IsNullOrWhiteSpace(Parameters[0])) {
                    bool success;
                    int test = -1;
                    try {
                        test = int.Parse(Parameters[0]);
                        success = true;
                    } catch {
                        success = false;
                    }
                    result[0] = !success || (test < 1) ? "Invalid natural number designation" : null;
                    if(result[0] == null) {
                        if(test < 2) result[0] = "Argument out of domain";
                    }
                }
                return !result.All(string.IsNullOrWhiteSpace) ? result : null;
            }
        }

        /// <summary>
        /// Window size; ParseParameters accepts it only when it is at least 2.
        /// </summary>
        int N { get; set; }

    }

}
