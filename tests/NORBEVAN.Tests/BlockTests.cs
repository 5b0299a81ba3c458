/*
 * Each test builds a small document around one block type. A source made by Series or Bars holds
 * short data, newest first, and is wired into the block under test, then the document is computed.
 * Compute returns the block's outputs as an array of series, so [0] is the first output. One, Two
 * and FromBars differ only in how many inputs they wire and from which source outputs. Every test
 * runs its body through OnUiThread and compares the expected series with the computed one through
 * Near.
 */
using System;
using System.IO;
using Xunit;
using static NORBEVAN.Tests.Harness;

namespace NORBEVAN.Tests
{
    /// <summary>
    /// Each block type computes its series from input blocks reading short series, newest first;
    /// the expected values are worked out by hand.
    /// </summary>
    public class BlockTests
    {
        /// <summary>
        /// Five bars, newest first, as "o,h,l,c,v".
        /// </summary>
        private static readonly string[] FiveBars =
        {
            "10.5,12,10,11,100",
            "9.5,11,9,10,100",
            "11,13,10,12,100",
            "11.2,12,11,11.5,100",
            "10.8,11,10,10.5,100",
        };

        /// <summary>
        /// Wires one series into input 0 of a block of the given type and parameter and returns the
        /// block's first output. Wire's last argument picks the source's output by index, and
        /// series sources are always read from output 3.
        /// </summary>
        private static double[] One(string type, string parameter, params double[] newestFirst)
        {
            return Compute(document =>
            {
                var block = Attach(document, type, parameter);
                Wire(block, 0, Series(document, newestFirst), 3);
                return block;
            })[0];
        }

        /// <summary>
        /// Same as One, with a second series on input 1. For diff this gives the first input minus
        /// the second minus the parameter: 10 − 4 − 1 = 5.
        /// </summary>
        private static double[] Two(string type, string parameter, double[] first, double[] second)
        {
            return Compute(document =>
            {
                var block = Attach(document, type, parameter);
                Wire(block, 0, Series(document, first), 3);
                Wire(block, 1, Series(document, second), 3);
                return block;
            })[0];
        }

        /// <summary>
        /// Input i takes bar output outputs[i], where 0 is open, 1 high, 2 low and 3 close, as the
        /// first test shows; the parameter is always 2.
        /// </summary>
        private static double[] FromBars(string type, params int[] outputs)
        {
            return Compute(document =>
            {
                var block = Attach(document, type, "2");
                var bars = Bars(document, FiveBars);
                for (var i = 0; i < outputs.Length; i++)
                    Wire(block, i, bars, outputs[i]);
                return block;
            })[0];
        }

        /// <summary>
        /// The null row is a hole. It reads as a bar whose open, high, low and close all equal the
        /// close of the older bar after it (12), with volume 0 and a 1 on the sixth output, which
        /// is 0 for real bars.
        /// </summary>
        [Fact]
        public void InputGivesTheBarsAsSixSeriesWithHolesSynthesized() => OnUiThread(() =>
        {
            var outputs = Compute(document => Bars(document, "10.5,12,10,11,100", null, "11,13,10,12,50"));
            Near(new[] { 10.5, 12, 11 }, outputs[0]);
            Near(new[] { 12.0, 12, 13 }, outputs[1]);
            Near(new[] { 10.0, 12, 10 }, outputs[2]);
            Near(new[] { 11.0, 12, 12 }, outputs[3]);
            Near(new[] { 100.0, 0, 50 }, outputs[4]);
            Near(new[] { 0.0, 1, 0 }, outputs[5]);
        });

        /// <summary>
        /// The length follows the input, so three values in give three 2.5s out; the input values
        /// themselves are not used.
        /// </summary>
        [Fact]
        public void ConstRepeatsItsParameterOverTheInputsLength() => OnUiThread(() =>
            Near(new[] { 2.5, 2.5, 2.5 }, One("const", "2.5", 7, 8, 9)));

        /// <summary>
        /// Item minus base minus the parameter: 10 − 4 − 1 = 5, 8 − 4 − 1 = 3 and 6 − 4 − 1 = 1.
        /// </summary>
        [Fact]
        public void DiffSubtractsTheBaseAndTheItem() => OnUiThread(() =>
            Near(new[] { 5.0, 3, 1 }, Two("diff", "1", new[] { 10.0, 8, 6 }, new[] { 4.0, 4, 4 })));

        /// <summary>
        /// 6 / 3 / 2 = 1 and 9 / 3 / 2 = 1.5, while the middle divisor 0 gives NaN rather than
        /// infinity.
        /// </summary>
        [Fact]
        public void DivDividesByTheSecondInputAndTheDivisorWithNaNForAZeroDivisor() => OnUiThread(() =>
            Near(new[] { 1, double.NaN, 1.5 }, Two("div", "2", new[] { 6.0, 8, 9 }, new[] { 3.0, 0, 3 })));

        /// <summary>
        /// Input 0 takes the opens and input 1 the closes: 10.5 − 10 = 0.5, 9.5 − 12 = −2.5, 11 −
        /// 11.5 = −0.5 and 11.2 − 10.5 = 0.7. The oldest bar has no close before it, so five bars
        /// give four gaps.
        /// </summary>
        [Fact]
        public void GapTakesTheOpenLessThePreviousClose() => OnUiThread(() =>
        {
            Near(new[] { 0.5, -2.5, -0.5, 0.7 }, FromBars("gap", 0, 3));
            // An input with no bars in its range gives no gap.
            Assert.Empty(Two("gap", null, new double[0], new double[0]));
        });

        /// <summary>
        /// Output 0 is the minimum and output 1 the maximum of each window of 2 reaching back from
        /// a value: 5, 3 gives 3 and 5; 3, 4 gives 3 and 4; 4, 8 gives 4 and 8. The oldest value
        /// has no full window and gives 0 on both outputs.
        /// </summary>
        [Fact]
        public void MinMaxGivesTheWindowsMinimumAndMaximum() => OnUiThread(() =>
        {
            var outputs = Compute(document =>
            {
                var block = Attach(document, "minmax", "2");
                Wire(block, 0, Series(document, 5, 3, 4, 8), 3);
                return block;
            });
            Near(new[] { 3.0, 3, 4, 0 }, outputs[0]);
            Near(new[] { 5.0, 4, 8, 0 }, outputs[1]);
        });

        /// <summary>
        /// Each value is divided by its window's largest magnitude and scaled by 0.9: 2 / 4 × 0.9 =
        /// 0.45, −4 / 4 × 0.9 = −0.9 and 1 / 8 × 0.9 = 0.1125. Four inputs give three values, one
        /// per full window.
        /// </summary>
        [Fact]
        public void MnzesScalesByTheWindowsLargestMagnitude() => OnUiThread(() =>
            Near(new[] { 0.45, -0.9, 0.1125 }, One("mnzes", "2", 2, -4, 1, 8)));

        /// <summary>
        /// Only the count of the input values matters: each position, counted from the newest, is
        /// multiplied by the slope 0.5.
        /// </summary>
        [Fact]
        public void MonoDrawsALineOfTheSlope() => OnUiThread(() =>
            Near(new[] { 0, 0.5, 1, 1.5 }, One("mono", "0.5", 9, 9, 9, 9)));

        /// <summary>
        /// The parameter is a factor: 1 × 4 × 2 = 8, 2 × 5 × 2 = 20 and 3 × 6 × 2 = 36.
        /// </summary>
        [Fact]
        public void MultiMultipliesTheInputsAndTheQuotient() => OnUiThread(() =>
            Near(new[] { 8.0, 20, 36 }, Two("multi", "2", new[] { 1.0, 2, 3 }, new[] { 4.0, 5, 6 })));

        [Fact]
        public void NeuroRunsTheNetworkOnItsInputs() => OnUiThread(() =>
        {
            // out = 2a - b + 1
            var network = TempFile(".eg");
            File.WriteAllLines(network, new[] { "layers=2,1", "activation=linear", "weights=2,-1,1" });
            // The file's path is the block's parameter. With a from input 0 and b from input 1,
            // the positions give 2 − 1 + 1 = 2, 4 − 1 + 1 = 4 and 6 − 4 + 1 = 3.
            Near(new[] { 2.0, 4, 3 }, Two("neuro", network, new[] { 1.0, 2, 3 }, new[] { 1.0, 1, 4 }));
        });

        /// <summary>
        /// Each value is divided by the limit 10 and scaled by 0.9, so 5 gives 0.45, −2 gives −0.18
        /// and 0 stays 0. There is no window, so the length is kept.
        /// </summary>
        [Fact]
        public void NzesScalesIntoNinetyPercentOfTheLimit() => OnUiThread(() =>
            Near(new[] { 0.45, -0.18, 0 }, One("nzes", "10", 5, -2, 0)));

        /// <summary>
        /// Each position takes the value one step older, so the result is one shorter and the
        /// newest value drops out: 1, 2, 3 becomes 2, 3.
        /// </summary>
        [Fact]
        public void ShiftPullsLaterValuesEarlier() => OnUiThread(() =>
            Near(new[] { 2.0, 3 }, One("shift", "1", 1, 2, 3)));

        /// <summary>
        /// 1 + 10 + 0.5 = 11.5, and the same for the other two positions.
        /// </summary>
        [Fact]
        public void SumAddsTheInputsAndTheItem() => OnUiThread(() =>
            Near(new[] { 11.5, 22.5, 33.5 }, Two("sum", "0.5", new[] { 1.0, 2, 3 }, new[] { 10.0, 20, 30 })));

        /// <summary>
        /// Each bar's range is widened to take in the older bar's close: 12 − 10 = 2, 12 − 9 = 3,
        /// 13 − 10 = 3, and 12 − 10.5 = 1.5 where the close 10.5 is below the low. The oldest bar
        /// gives no value.
        /// </summary>
        [Fact]
        public void TrTakesTheLargestRangeToThePreviousClose() => OnUiThread(() =>
            Near(new[] { 2.0, 3, 3, 1.5 }, FromBars("tr", 0, 1, 2, 3)));

        /// <summary>
        /// Unlike tr, only the newest average comes out, as a single value.
        /// </summary>
        [Fact]
        public void AtrAveragesTheTrueRangeFromTheOldestBar() => OnUiThread(() =>
            // True ranges 2, 3, 3, 1.5: 1.5 / 2 = 0.75, (0.75 + 3) / 2, (1.875 + 3) / 2, (2.4375 + 2) / 2
            Near(new[] { 2.21875 }, FromBars("atr", 0, 1, 2, 3)));

        [Fact]
        public void EhlersFisherSmoothsTheFisherTransformOfThePositionInTheRange() => OnUiThread(() =>
        {
            // Window 3 over 4, 6, 3, 7, 6, 2, 8, 1, from the seed at the fifth value to the newest:
            // each position in its window's range, (x - min) / (max - min) - 0.5, times 0.066, plus
            // 0.67 of the one before.
            var v4 = 0.066 * ((6 - 2) / 6.0 - 0.5);
            var v3 = 0.066 * ((7 - 2) / 5.0 - 0.5) + 0.67 * v4;
            var v2 = 0.066 * ((3 - 3) / 4.0 - 0.5) + 0.67 * v3;
            var v1 = 0.066 * ((6 - 3) / 4.0 - 0.5) + 0.67 * v2;
            var v0 = 0.066 * ((4 - 3) / 3.0 - 0.5) + 0.67 * v1;
            // Each value is ln((1 + v) / (1 - v)) / 2 plus half the one before, 0 at the seed; of
            // the five, only the newest is kept.
            Func<double, double> fisher = v => Math.Log((1 + v) / (1 - v)) / 2;
            var expected = fisher(v0) + (fisher(v1) + (fisher(v2) + fisher(v3) / 2) / 2) / 2;
            // Each window covers a value and the two older ones. So v4 at 6 spans 6, 2, 8 (range 2
            // to 8), and v0 at 4 spans 4, 6, 3 (range 3 to 6).
            Near(new[] { expected }, One("ehlersfisher", "3", 4, 6, 3, 7, 6, 2, 8, 1));
            // A flat stretch has no range; its values count as the middle of it.
            Near(new[] { 0.0 }, One("ehlersfisher", "3", 5, 5, 5, 5, 5, 5, 5, 5));
        });

        /// <summary>
        /// Half the log of (1 + v) / (1 − v): 0.5 gives half of ln 3, 0 gives 0, and −0.5 gives the
        /// negative. The block is attached with no parameter.
        /// </summary>
        [Fact]
        public void FisherTransformsEachValue() => OnUiThread(() =>
            Near(new[] { 0.5 * Math.Log(3), 0, -0.5 * Math.Log(3) }, Compute(document =>
            {
                var block = Attach(document, "fisher");
                Wire(block, 0, Series(document, 0.5, 0, -0.5), 3);
                return block;
            })[0]));

        /// <summary>
        /// With alpha 0.5, eight values give one result, the newest filtered value.
        /// </summary>
        [Fact]
        public void LfFiltersThroughFourLaguerreStages() => OnUiThread(() =>
            Near(new[] { 3.751953125 }, One("lf", "0.5", 5, 3, 4, 8, 6, 2, 7, 1)));

        [Fact]
        public void MppmMeasuresEachWindowAgainstTheSameWindowOfTheReference() => OnUiThread(() =>
        {
            // rho 0.5 and dt 4: 1 / (0.5 * 4) ln(mean(sqrt((1 + pr) / (1 + rr))))
            var outputs = Compute(document =>
            {
                var block = Attach(document, "mppm", "2", "0.5", "4");
                Wire(block, 0, Series(document, 0.21, 0.44, 0), 3);
                Wire(block, 1, Series(document, 0, 0, 0), 3);
                return block;
            });
            // Windows of 2 reach back from each position. 0.21, 0.44 gives mean(1.1, 1.2) = 1.15
            // and 0.44, 0 gives mean(1.2, 1) = 1.1, each scaled by 1 / (0.5 × 4) = 0.5. The oldest
            // window, 0 alone, gives ln 1 = 0.
            Near(new[] { 0.5 * Math.Log(1.15), 0.5 * Math.Log(1.1), 0 }, outputs[0]);
            // A shorter reference cuts the windows of both to its length.
            outputs = Compute(document =>
            {
                var block = Attach(document, "mppm", "2", "0.5", "4");
                Wire(block, 0, Series(document, 0.21, 0.44, 0), 3);
                Wire(block, 1, Series(document, 0, 0), 3);
                return block;
            });
            // With a reference of two values there are two outputs. The second window keeps only
            // 0.44 against 0, so sqrt(1.44) = 1.2.
            Near(new[] { 0.5 * Math.Log(1.15), 0.5 * Math.Log(1.2) }, outputs[0]);
        });

        /// <summary>
        /// Only full windows of 3 count, so four values give two: 1, 2, 3 with 2, 4, 7, then 2, 3,
        /// 5 with 4, 7, 1.
        /// </summary>
        [Fact]
        public void PearsonCorrelatesEachWindow() => OnUiThread(() =>
            Near(new[] { 0.9933992677987828, -0.6546536707079772 }, Two("pearson", "3", new[] { 1.0, 2, 3, 5 }, new[] { 2.0, 4, 7, 1 })));

        /// <summary>
        /// The newest excess of each window is divided by the population deviation of the first
        /// input's window: (3 − 1) / 1 = 2 and (1 − 1) / 0.5 = 0. The oldest window has one value
        /// and no deviation, so (2 − 1) / 0 gives infinity. Windows shrink at the old end rather
        /// than being dropped.
        /// </summary>
        [Fact]
        public void SharpeDividesTheExcessByTheWindowsDeviation() => OnUiThread(() =>
            Near(new[] { 2, 0, double.PositiveInfinity }, Two("sharpe", "2", new[] { 3.0, 1, 2 }, new[] { 1.0, 1, 1 })));

        /// <summary>
        /// (1 + 3) / 2 = 2, (3 + 5) / 2 = 4 and (5 + 7) / 2 = 6. Only full windows count, so four
        /// values give three.
        /// </summary>
        [Fact]
        public void SmaAveragesEachWindow() => OnUiThread(() =>
            Near(new[] { 2.0, 4, 6 }, One("sma", "2", 1, 3, 5, 7)));

        /// <summary>
        /// The numerator is the newest excess: 4 − 1, 1 − (−2), 7 − 1 and 4 − 0, the last one over
        /// a deviation of 0.
        /// </summary>
        [Fact]
        public void SortinoDividesTheExcessByTheWindowsDownsideDeviation() => OnUiThread(() =>
            // Only values below the window's mean count: 4, 1, 7 and 1, 7, 4 have mean 4 and only 1
            // below it, giving 3; 7, 4 gives 1.5; 4 alone has nothing below, giving 0.
            Near(new[] { (4 - 1) / 3.0, (1 + 2) / 3.0, (7 - 1) / 1.5, double.PositiveInfinity },
                Two("sortino", "3", new[] { 4.0, 1, 7, 4 }, new[] { 1.0, -2, 1, 0 })));

        [Fact]
        public void SpearmanCorrelatesTheRanksOfEachWindow() => OnUiThread(() =>
        {
            // The ranks of 1, 2, 3 and 2, 4, 7 agree, giving 1. The ranks of 2, 3, 5 and 4, 7, 1
            // are 1, 2, 3 against 2, 3, 1, giving −0.5.
            Near(new[] { 1.0, -0.5 }, Two("spearman", "3", new[] { 1.0, 2, 3, 5 }, new[] { 2.0, 4, 7, 1 }));
            // Tied values share the mean of their places: 1.5, 1.5, 3, 4 against 1, 2, 3, 4.
            Near(new[] { 3 / Math.Sqrt(10) }, Two("spearman", "4", new[] { 1.0, 1, 2, 3 }, new[] { 1.0, 2, 3, 4 }));
        });

        /// <summary>
        /// The population deviation of (1, 3) and of (3, 5) is 1, of (5, 9) it is 2, and the oldest
        /// value alone gives 0.
        /// </summary>
        [Fact]
        public void StDevGivesEachWindowsPopulationDeviation() => OnUiThread(() =>
            Near(new[] { 1.0, 1, 2, 0 }, One("stdev", "2", 1, 3, 5, 9)));
    }
}
