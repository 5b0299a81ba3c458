/*
 * Smooths the first input with a four-stage recursive filter run from the last point to the first.
 * Each stage mixes the previous stage's value with its own value at i + 1 using Γ. The output is
 * (L0 + 2·L1 + 2·L2 + L3) / 6, with the last N points dropped.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Processing
{
    public class LfBlock : Block
    {
        /// <summary>
        /// This is both the shortest input accepted and the number of trailing points cut from the
        /// output.
        /// </summary>
        private const int N = 7;
        private double Γ { get; set; }
        protected override bool ParseParameters()
        {
            double Parsed;
            if (!double.TryParse(Parameters[0], out Parsed))
            {
                return false;
            }
            Γ = Parsed;
            // Rejects NaN, infinities and negative values.
            return !double.IsNaN(Γ) && !double.IsInfinity(Γ) && (Γ >= 0);
        }
        protected override void DoWork(Object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            if (bw == null)
            {
                throw new UnspecifiedBackgroundWorkerContextException();
            }
            var PretransResult = Inputs[0].Item1.Outputs[Inputs[0].Item2];
            if (PretransResult == null) { throw new NullReferenceException(); }
            var Size = PretransResult.Length;
            // Fewer than seven points gives one empty series. Exactly seven also ends empty, since
            // Take(0) keeps nothing.
            if (Size < N) { e.Result = new double[1][] { new double[0] }; return; }
            var Filtered = new double[Size];
            var L0 = new double[Size];
            var L1 = new double[Size];
            var L2 = new double[Size];
            var L3 = new double[Size];
            for (var i = Size - 1; i >= 0; i--)
            {
                if (bw.CancellationPending) { return; }
                bw.ReportProgress(Convert.ToInt32(100.0 * Convert.ToDouble(Size - i) / Convert.ToDouble(PretransResult.Length)));
                // At i = Size − 1 there is no later value, so every stage is seeded with the
                // input's last point. After that, each stage reads its own value at i + 1.
                var L0i = i < Size - 1 ? L0[i+1] : PretransResult[i];
                var L1i = i < Size - 1 ? L1[i + 1] : PretransResult[i];
                var L2i = i < Size - 1 ? L2[i + 1] : PretransResult[i];
                var L3i = i < Size - 1 ? L3[i + 1] : PretransResult[i];
                // With Γ 0 the stages become shifts away from the end: L0[i] = x[i], L1[i] =
                // x[i+1], L2[i] = x[i+2] and L3[i] = x[i+3]. The output is then (x[i] + 2x[i+1] +
                // 2x[i+2] + x[i+3]) / 6.
                L0[i] = (1 - Γ) * PretransResult[i] + Γ * L0i;
                L1[i] = -Γ * L0[i] + L0i + Γ * L1i;
                L2[i] = -Γ * L1[i] + L1i + Γ * L2i;
                L3[i] = -Γ * L2[i] + L2i + Γ * L3i;
                Filtered[i] = (L0[i] + 2 * L1[i] + 2 * L2[i] + L3[i]) / 6.0;
            }
            // The last N (seven) elements are dropped because they lie nearest the seed point. For
            // example, Size 10 gives an output of 3 values.
            e.Result = new[] { Filtered.Take(Size - N).ToArray() };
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
                    Double Parsed = Double.NaN;
                    try { Parsed = Double.Parse(Parameters[0]); Parsable = true; }
                    catch { Parsable = false; }
                    Result[0] = (!Parsable || Double.IsNaN(Parsed) || Double.IsInfinity(Parsed)) ? "Invalid real number designation" : null;
                    // Only a valid number is checked against the domain, which is 0 to 1 exclusive.
                    if (Result[0] == null && (Parsed <= 0.0 || Parsed >= 1.0)) { Result[0] = "Argument out of domain"; }
                }
                return Result.All(string.IsNullOrWhiteSpace) ? null : Result;
            }
        }
    }
}
