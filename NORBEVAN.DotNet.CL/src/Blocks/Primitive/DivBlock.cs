/*
 * Divides the first input element by element by an optional second input, then divides every value
 * by the Divisor parameter. The result is a single output array. The loop runs from the last index
 * down, reporting progress and stopping early on cancellation.
 */
using System;
using System.ComponentModel;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;
using System.Linq;

namespace NORBEVAN.DotNet.CL.Blocks.Primitive {

    public class DivBlock : Block {

        /// <summary>
        /// Zero is accepted here even though InvalidParametersReview flags it. Parsing uses the
        /// current culture.
        /// </summary>
        protected override bool ParseParameters() {
            double res;

            if(!double.TryParse(Parameters[0], out res)) {
                return false;
            }

            Divisor = res;
            return true;
        }

        protected override void DoWork(object sender, DoWorkEventArgs e) {

            BackgroundWorker worker = sender as BackgroundWorker;
            if(worker == null) throw new UnspecifiedBackgroundWorkerContextException();

            double[] dividendArray = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            if(dividendArray == null) throw new NullReferenceException();

            // The second input is optional. When it is absent or null, each value is only divided
            // by Divisor.
            double[] divisorArray = Inputs.Length > 1 && Inputs[1] != null ? Inputs[1].Item1.Outputs[Inputs[1].Item2] : null;

            // With both inputs, the shorter one sets the length: inputs of 10 and 8 values give 8
            // results.
            int length = divisorArray == null ? dividendArray.Length : Math.Min(dividendArray.Length, divisorArray.Length);
            
            var result = new double[length];
            for(int i = length - 1; i >= 0; i--) {
                if(worker.CancellationPending) { return; }
                // Progress climbs as i falls. For length 4, i = 3 reports 25 and i = 0 reports
                // 100.
                worker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(length - i) / Convert.ToDouble(length)));
                // A zero in the divisor array gives NaN instead of infinity. For example, 6 / 3
                // with Divisor 2 gives 1.
                result[i] = ((divisorArray == null ? dividendArray[i] : divisorArray[i] == 0 ? double.NaN : dividendArray[i] / divisorArray[i]) / Divisor);
            }

            e.Result = new double[][] { result };
        }

        /// <summary>
        /// Returns null when there is nothing to report. Text that parses to NaN or infinity counts
        /// as invalid, and zero is reported as out of domain.
        /// </summary>
        public override string[] InvalidParametersReview {
            get {
                var result = new string[BlockTypeDesctiptor.ParametersQty];
                result.InitErrorsArray(Parameters);
                if(Parameters != null && Parameters.Length > 0 && !string.IsNullOrWhiteSpace(Parameters[0])) {
                    bool success;
                    double test = double.NaN;
                    try {
                        test = double.Parse(Parameters[0]);
                        success = true;
                    } catch {
                        success = false;
                    }
                    result[0] = !success || double.IsNaN(test) || double.IsInfinity(test) ? "Invalid real number designation" : null;
                    if(result[0] == null && test == 0 ) {
                        result[0] = "Argument out of domain (zero divisor)";
                    }
                }
                return !result.All(string.IsNullOrWhiteSpace) ? result : null;
            }
        }

        double Divisor { get; set; }
    }
}
