/*
 * Computes, for each index i, the largest of hiv[i] − lov[i], |hiv[i] − clv[i + 1]| and |lov[i] −
 * clv[i + 1]|. It reads four upstream series and writes one output on a BackgroundWorker, with
 * progress reporting and cancellation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Primitive
{
    public class TrBlock : Block
    {
        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            if (bw == null)
            {
                throw new UnspecifiedBackgroundWorkerContextException();
            }

            var opv = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            if (opv == null)
            {
                throw new NullReferenceException();
            }

            var hiv = Inputs[1].Item1.Outputs[Inputs[1].Item2];
            var lov = Inputs[2].Item1.Outputs[Inputs[2].Item2];
            var clv = Inputs[3].Item1.Outputs[Inputs[3].Item2];
            
            // The trailing −1 leaves room for clv[i + 1]: with all four inputs of length 5 the
            // output has 4 elements, and the last one uses clv[4]. The opv values only bound this
            // length.
            var length = Math.Min(Math.Min(opv.Length, clv.Length), Math.Min(lov.Length, hiv.Length))-1;

            var out0 = new double[length];
            for (var i = length-1; i >= 0; i--)
            {
                if (bw.CancellationPending)
                {
                    return;
                }

                bw.ReportProgress(Convert.ToInt32(100.0 * Convert.ToDouble(length - i) / Convert.ToDouble(length)));

                var first = hiv[i] - lov[i];
                var second = Math.Abs(hiv[i] - clv[i + 1]);
                var third = Math.Abs(lov[i] - clv[i + 1]);
                var result = Math.Max(first, Math.Max(second, third));

                out0[i] = result;
            }

            e.Result = new[] { out0 };
        }
    }
}
