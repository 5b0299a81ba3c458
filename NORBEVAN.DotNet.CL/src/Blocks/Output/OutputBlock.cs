/*
 * Gathers the arrays produced by the upstream outputs wired to this block into one result, without
 * computing anything on them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Output
{
    public class OutputBlock : Block
    {
        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            if (bw == null)
            {
                throw new ArgumentException("Unspecified BackgroundWorker context");
            }

            // Unconnected slots give null, so each result position stays aligned with its input.
            e.Result = Inputs.Select(input => input == null ? null : input.Item1.Outputs[input.Item2]).ToArray();
        }
    }
}
