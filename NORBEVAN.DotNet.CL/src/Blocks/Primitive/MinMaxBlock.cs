/*
 * Turns one input series into two series of the same length: the minimum and the maximum of a
 * forward window of N values starting at each point, or of the whole series when N is 0. DoWork
 * runs on the background worker, walks the points from last to first, reports progress and stops
 * on cancellation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Primitive
{
    public class MinMaxBlock : Block
    {
        private int N { get; set; }
        protected override bool ParseParameters()
        {
            // Any integer is stored here, including zero and negatives; InvalidParametersReview is
            // what reports values below 1.
            try { int Parsed; if (!int.TryParse(Parameters[0], out Parsed)) { return false; } N = Parsed; }
            catch { return false; }
            return true;
        }
        protected override void DoWork(Object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            if (bw == null)
            {
                throw new UnspecifiedBackgroundWorkerContextException();
            }
            var PretransResult = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            var Size = PretransResult == null ? 0 : PretransResult.Length;
            // Too short, empty or null input yields two empty outputs. This check runs before
            // Min/Max, which would throw on an empty sequence.
            if (Size < N || Size < 1) { e.Result = new[] { new double[0], new double[0] }; return; }
            var PointsArrayMin = new double[Size];
            var PointsArrayMax = new double[Size];
            var GlobalMin = PretransResult.Min();
            var GlobalMax = PretransResult.Max();
            // Progress is 100 × (Size − i) / Size, so for Size 4 it reports 25, 50, 75 and 100.
            for (var i = Size - 1; i >= 0; i--)
            {
                // A cancelled run returns without setting e.Result.
                if (bw.CancellationPending){ return; }
                bw.ReportProgress(Convert.ToInt32(100.0 * Convert.ToDouble(Size - i) / Convert.ToDouble(Size)));
                if (N == 0)
                {
                    PointsArrayMin[i] = GlobalMin;
                    PointsArrayMax[i] = GlobalMax;
                }
                else if (N < 0)
                {
                    // A negative N passes the size check above, so this is thrown on the first
                    // pass, after one progress report.
                    throw new ArgumentException("The argument must not be negative");
                }
                else if (PretransResult.Length - i >= N)
                {
                    var Window = PretransResult.Skip(i).Take(N).ToArray();
                    PointsArrayMin[i] = Window.Min(); 
                    PointsArrayMax[i] = Window.Max();
                }
            }
            e.Result = new[] { PointsArrayMin, PointsArrayMax };
        }
        public override String[] InvalidParametersReview
        {
            get
            {
                var Result = new String[BlockTypeDesctiptor.ParametersQty];
                Util.InitErrorsArray(Result, Parameters);
                if (Parameters != null && Parameters.Length > 0 && !string.IsNullOrWhiteSpace(Parameters[0]))
                {
                    Boolean Parsable;
                    Int32 Parsed = -1;
                    try { Parsed = Int32.Parse(Parameters[0]); Parsable = true; }
                    catch { Parsable = false; }
                    Result[0] = !Parsable || Parsed < 1 ? "Invalid natural number designation" : null;
                }
                return Result.All(string.IsNullOrWhiteSpace) ? null : Result;
            }
        }
    }
}
