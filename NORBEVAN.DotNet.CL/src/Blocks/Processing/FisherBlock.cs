/*
 * Applies the log ratio ln((1 + x) / (1 - x)) / 2 to every element of the single input. The output
 * has the same length as the input. The loop runs from the last index down, reporting progress and
 * stopping early on cancellation.
 */
using System;
using System.ComponentModel;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;
namespace NORBEVAN.DotNet.CL.Blocks.Processing {
    public class FisherBlock : Block {

        protected override void DoWork(object sender, DoWorkEventArgs e) {

            BackgroundWorker worker = sender as BackgroundWorker;
            if(worker == null) throw new UnspecifiedBackgroundWorkerContextException();

            double[] initArray = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            if(initArray == null) throw new NullReferenceException();
            
            int length = initArray.Length;
            
            var result = new double[length];

            for(int i = length - 1; i >= 0; i--) {
                if(worker.CancellationPending) { return; }
                worker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(length - i) / Convert.ToDouble(initArray.Length)));
                // Inputs strictly between -1 and 1 give finite results, for example 0.5 gives
                // about 0.549. An input of exactly 1 gives infinity, and values beyond ±1 give
                // NaN.
                result[i] = Math.Log((1 + initArray[i]) / (1 - initArray[i])) / 2;
            }
            
            e.Result = new double[][] { result };

        }

    }

}
