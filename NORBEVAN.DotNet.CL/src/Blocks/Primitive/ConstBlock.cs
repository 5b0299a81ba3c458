/*
 * Produces a constant series: it parses one real-number parameter and fills an array as long as
 * its single input with that value, ignoring the input's values. ParseParameters stores the number
 * and DoWork builds the output on a BackgroundWorker. InvalidParametersReview reports a
 * per-parameter error message.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Primitive
{
    public class ConstBlock : Block
    {
        private double D { get; set; }

        protected override bool ParseParameters()
        {
            double tmp;

            if (!double.TryParse(Parameters[0], out tmp))
            {
                return false;
            }

            // D is assigned before the check below, so a NaN or infinite value is stored even
            // though the method then reports failure.
            D = tmp;

            return !(double.IsNaN(tmp) || double.IsInfinity(tmp));
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            if (bw == null)
            {
                throw new UnspecifiedBackgroundWorkerContextException();
            }

            var raw = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            if (raw == null)
            {
                throw new NullReferenceException();
            }

            var length = raw.Length;
            var result = new double[length];
            // Fills from the last index down; progress is 100·(length−i)/length, so for length 4
            // it reports 25, 50, 75 and 100. A cancellation stops the loop without setting
            // e.Result. An empty input skips the loop and yields one empty output.
            for (var i = length - 1; i >= 0; i--)
            {
                if (bw.CancellationPending)
                {
                    return;
                }

                bw.ReportProgress(Convert.ToInt32(100.0 * Convert.ToDouble(length - i) / Convert.ToDouble(length)));

                result[i] = D;
            }

            e.Result = new[] { result };
        }

        public override string[] InvalidParametersReview
        {
            get
            {
                var result = new string[BlockTypeDesctiptor.ParametersQty];

                result.InitErrorsArray(Parameters);

                if (Parameters != null && Parameters.Length > 0 && !string.IsNullOrWhiteSpace(Parameters[0]))
                {
                    bool parseSucceeded;
                    var value = double.NaN;

                    try
                    {
                        value = double.Parse(Parameters[0]);
                        parseSucceeded = true;
                    }
                    catch
                    {
                        parseSucceeded = false;
                    }

                    result[0] = !parseSucceeded || double.IsNaN(value) || double.IsInfinity(value)
                        ? "Invalid real number designation"
                        : null;
                }

                // Returns null when every entry is blank, meaning no errors; a blank first
                // parameter is not checked here and keeps whatever InitErrorsArray set.
                return result.All(string.IsNullOrWhiteSpace) ? null : result;
            }
        }
    }
}
