using System;
using System.ComponentModel;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;

namespace NORBEVAN.DotNet.CL.Blocks.Primitive {

    /// <summary>
    /// Subtracts the next element of the second input from the current element of the first,
    /// pairing each position with the one that follows it.
    /// </summary>
    public class GapBlock : Block {

        protected override void DoWork(object sender, DoWorkEventArgs e) {

            BackgroundWorker worker = sender as BackgroundWorker;
            if(worker == null) throw new UnspecifiedBackgroundWorkerContextException();

            double[] clv = Inputs[1].Item1.Outputs[Inputs[1].Item2];
            if(clv == null) throw new NullReferenceException();

            double[] opv = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            
            // One shorter than the shorter input because each step reads clv at i + 1; for
            // inputs of length 10 and 8 the result has 7 values, and an empty input gives none.
            int length = Math.Max(Math.Min(clv.Length, opv.Length) - 1, 0);
            
            var result = new double[length];
            for(int i = length - 1; i >= 0; i--) {
                if(worker.CancellationPending) { return; }
                worker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(length - i) / Convert.ToDouble(length)));
                result[i] = opv[i] - clv[i + 1];
            }

            e.Result = new double[][] { result };

        }

    }

}
