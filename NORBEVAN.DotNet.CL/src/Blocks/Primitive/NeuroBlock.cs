/*
 * Runs a neural network loaded from an .eg file over the input series, one point at a time.
 * ParseParameters loads the network, and DoWork relies on it being set. At each index, the network
 * receives one value from each input taken, and its outputs are written to one series per network
 * output. Inputs are taken in order until the first null or empty one, and all series are cut to
 * the shortest.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Encog.Neural.Networks;
using Encog.Util.NetworkUtil;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;


namespace NORBEVAN.DotNet.CL.Blocks.Primitive
{
    public class NeuroBlock : Block
    {
        private String NetworkFile { get; set; }
        /// <summary>
        /// Set only by a successful ParseParameters; DoWork calls it without a null check.
        /// </summary>
        private BasicNetwork Network { get; set; }
        protected override bool ParseParameters()
        {
            // The checks go in order: non-blank, a case-sensitive ".eg" suffix, an existing file,
            // then a load. A loader exception counts as failure.
            if (String.IsNullOrWhiteSpace(Parameters[0])) { return false; }
            if (!Parameters[0].EndsWith(".eg")) { return false; }
            if (!File.Exists(Parameters[0])) { return false; }
            NetworkFile = Parameters[0];
            try { Network = NetworkUtility.LoadNetwork(NetworkFile); }
            catch { Network = null; }
            return !ReferenceEquals(Network, null);
        }
        protected override void DoWork(Object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            if (bw == null) { throw new UnspecifiedBackgroundWorkerContextException(); }
            // Without a first input that has at least one point, the result is null and no series
            // is produced.
            if (Inputs == null || 
                Inputs.Length < 1 || 
                Inputs[0] == null || 
                Inputs[0].Item1.Outputs[Inputs[0].Item2] == null ||
                Inputs[0].Item1.Outputs[Inputs[0].Item2].Length < 1) { e.Result = null; return; }
            // Taking stops at the first null or empty input, so later valid inputs are ignored:
            // with inputs A, null, B, only A is used.
            var InputSeries = Inputs
                .TakeWhile(t => t != null && t.Item1.Outputs[t.Item2] != null && t.Item1.Outputs[t.Item2].Length >= 1)
                .Select(t => t.Item1.Outputs[t.Item2]).ToArray();
            // For series of lengths 10 and 8, Size is 8, and each network input vector holds index
            // i of every series.
            var Size = InputSeries.Select(s => s.Length).Min();
            var OutputsQty = Network.OutputCount;
            var PointBlocks = new Double[OutputsQty][];
            for (var i = 0; i < OutputsQty; i++) { PointBlocks[i] = new Double[Size]; }
            for (var i = Size - 1; i >= 0; i--)
            {
                if (bw.CancellationPending) { return; }
                bw.ReportProgress(Convert.ToInt32(100.0 * Convert.ToDouble(Size - i) / Convert.ToDouble(Size)));
                var ix = i;
                var NetworkInput = InputSeries.Select(s => s[ix]).ToArray();
                var NetworkOutput = new Double[OutputsQty];
                Network.Compute(NetworkInput, NetworkOutput);
                // Network output j goes to series j at index i.
                for (var j = 0; j < OutputsQty; j++) { PointBlocks[j][i] = NetworkOutput[j]; }
            }
            // The number of output series is the network's output count, not a fixed number.
            e.Result = PointBlocks;
        }
        public override String[] InvalidParametersReview
        {
            get
            {
                var Result = new String[BlockTypeDesctiptor.ParametersQty];
                Util.InitErrorsArray(Result, Parameters);
                if (Parameters != null && Parameters.Length > 0 && !string.IsNullOrWhiteSpace(Parameters[0]))
                {
                    if (!Parameters[0].EndsWith(".eg"))
                    {
                        Result[0] = "Non-eg file specified for the neural network file";
                    }
                    else
                    {
                        if (!File.Exists(Parameters[0]))
                        {
                            Result[0] = "Non-existing file specified for the neural network file";
                        }
                        else
                        {
                            // As in ParseParameters, a file the loader fails on counts as not
                            // loaded.
                            BasicNetwork Net;
                            // The whole network is loaded just to check the file.
                            try { Net = NetworkUtility.LoadNetwork(Parameters[0]); }
                            catch { Net = null; }
                            if (ReferenceEquals(Net, null)) { Result[0] = "Could not load the neural network file specified"; }
                        }
                    }
                }
                return Result.All(string.IsNullOrWhiteSpace) ? null : Result;
            }
        }
    }
}
