/*
 * Places each input value within the range of the N-value window that starts at it. That position
 * is smoothed with the value after it, clamped, and put through a log ratio that also adds half
 * the previous result. The computation runs from index length - 1 - N down to 0. The last N
 * positions are never computed, and they are discarded together with the first four computed
 * values.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;
namespace NORBEVAN.DotNet.CL.Blocks.Processing {
    public class EhlersFisherBlock : Block {

        /// <summary>
        /// N is stored even when it is below 2; only the return value signals rejection.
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

            double[] initArray = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            if(initArray == null) throw new NullReferenceException();

            int length = initArray.Length;
            // Too few values for one window gives a single empty output array.
            if(length < N) {
                e.Result = new[] { new double[0] };
                return;
            }

            var vTemp = new double[length];
            var result = new double[length];
            // Starting at length - 1 - N leaves the last N + 1 slots of result zero or seed-only.
            // For length 20 and N = 5, indexes 14 down to 0 are computed.
            for(int i = length - 1 - N; i >= 0; i--) {
                if(worker.CancellationPending) { return; }
                // Progress is measured against the full length, so it starts near (N + 1) / length
                // * 100 and reaches 100 at i = 0.
                worker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(length - i) / Convert.ToDouble(initArray.Length)));
                var localArray = initArray.Skip(i).Take(N).ToArray();
                var maxInLocalArray = localArray.Max();
                var minInLocalArray = localArray.Min();
                // A flat window has no range; its value counts as the middle of it.
                var position = maxInLocalArray > minInLocalArray ? (initArray[i] - minInLocalArray) / (maxInLocalArray - minInLocalArray) : 0.5;
                if(i == length - 1 - N) {
                    // The first computed index has no earlier smoothed value to add.
                    vTemp[i] = 0.066 * (position - 0.5);
                } else {
                    vTemp[i] = 0.066 * (position - 0.5) + 0.67 * vTemp[i + 1];
                }
                // The clamps keep (1 + v) / (1 - v) positive and finite for the log below.
                if(vTemp[i] > 0.99) { vTemp[i] = 0.999; }
                if(vTemp[i] < -0.99) { vTemp[i] = -0.999; }
                result[i] = vTemp[i];
                if(i == length - 1 - N) {
                    result[i] = 0;
                } else {
                    // For v = 0.5, the log term is ln 3 / 2 ≈ 0.549, and half the previous result
                    // is added to it.
                    result[i] = Math.Log((1 + vTemp[i]) / (1 - vTemp[i])) / 2 + result[i + 1] / 2;
                }
            }

            // Keeps length - N - 4 values. For length 20 and N = 5, that is indexes 0 to 10.
            e.Result = new double[][] { result.Take(length - N - 4).ToArray() };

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

        int N { get; set; }

    }

}
