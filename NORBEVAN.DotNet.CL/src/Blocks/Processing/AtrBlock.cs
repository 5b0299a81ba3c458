/*
 * Reads four inputs in the order open, high, low, close, though the open series only limits the
 * length. For each index it takes the true range against the next close and folds it into a
 * running average that is seeded at the last index and carried toward index 0. The trailing values
 * nearest the seed are dropped before output. Cancellation stops work early without setting a
 * result.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;
using NORBEVAN.DotNet.CL.Utilities.Mathematics;

namespace NORBEVAN.DotNet.CL.Blocks.Processing {
    /// <summary>
    /// Computes a smoothed true range from four inputs, the range being the largest of high minus
    /// low and the distances from high and low to the close at index i+1.
    /// </summary>
    public class AtrBlock : Block {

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

            double[] opv = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            if(opv == null) throw new NullReferenceException();

            double[] hiv = Inputs[1].Item1.Outputs[Inputs[1].Item2];
            double[] lov = Inputs[2].Item1.Outputs[Inputs[2].Item2];
            double[] clv = Inputs[3].Item1.Outputs[Inputs[3].Item2];

            
            // One shorter than the shortest input because each step reads the close at i + 1.
            int length = Math.Min(Math.Min(opv.Length, clv.Length), Math.Min(hiv.Length, lov.Length)) - 1;
            
            var result = new double[length];
            // Walks backward because each value builds on the one at i + 1.
            for(int i = length - 1; i >= 0; i--) {
                if(worker.CancellationPending) { return; }
                worker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(length - i) / Convert.ToDouble(length)));
                double first = hiv[i] - lov[i];
                double second = Math.Abs(hiv[i] - clv[i + 1]);
                double third = Math.Abs(lov[i] - clv[i + 1]);
                double dist = Math.Max(first, Math.Max(second, third));
                // The last index is seeded with dist / N. After that, each value weights the
                // previous one by N - 1. With N = 3, a previous value of 2 and dist 5, the result
                // is (2 * 2 + 5) / 3 = 3.
                result[i] = (i == length - 1 ? dist / N : (result[i + 1] * (N - 1) + dist) / N);
            }

            // Keeps all but the last three values, the ones closest to the seed. A shortest input
            // of 11 gives length 10 and 7 output values.
            e.Result = new double[][] { result.Take(length - 3).ToArray() };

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
