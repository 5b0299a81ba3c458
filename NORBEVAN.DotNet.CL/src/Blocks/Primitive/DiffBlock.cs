/*
 * Subtracts a constant offset, and optionally a second series, from an input series element by
 * element, producing one output array. The offset comes from the single parameter through
 * ParseParameters. DoWork reads the outputs of the connected upstream blocks and runs on a
 * BackgroundWorker with progress reporting and cancellation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Primitive
{
    public class DiffBlock : Block
    {
        private double Item { get; set; }

        /// <summary>
        /// Unlike ConstBlock, any value that double.TryParse accepts is kept and reported as valid,
        /// including NaN or infinity, although InvalidParametersReview flags those.
        /// </summary>
        protected override bool ParseParameters()
        {
            double tmp;
            if (!double.TryParse(Parameters[0], out tmp))
            {
                return false;
            }
            Item = tmp;
            return true;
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

            // The Base input is optional: it counts as absent when there is only one input slot or
            // the second slot is null.
            var input = Inputs.Length > 1 && Inputs[1] != null ? Inputs[1].Item1.Outputs[Inputs[1].Item2] : null;

            // With Base present only the overlap is used: raw of length 5 and Base of length 3
            // give 3 results, from indices 0 to 2.
            var length = input == null ? raw.Length : Math.Min(raw.Length, input.Length);
            var result = new double[length];
            for (var i = length - 1; i >= 0; i--)
            {
                if (bw.CancellationPending)
                {
                    return;
                }

                bw.ReportProgress(Convert.ToInt32(100.0 * Convert.ToDouble(length - i) / Convert.ToDouble(length)));

                // For raw[i] = 10, Base[i] = 4 and Item = 1 this yields 5; without Base it yields
                // 9.
                result[i] = input == null ? raw[i] - Item : raw[i] - input[i] - Item;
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

                return result.All(string.IsNullOrWhiteSpace) ? null : result;
            }
        }
    }
}
