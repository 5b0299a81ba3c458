/*
 * Checks, through xUnit facts, the time grid, the candle line parsers, the OHLCV check and the
 * block reviews. The four grid and parser facts call extension methods directly on values built by
 * the Utc helper. The review facts run inside OnUiThread and create blocks with the shared Attach
 * helper. The review facts also read each block's review array, where null means nothing was
 * reported and any other entry lines up with a parameter or an input.
 */
using System;
using System.IO;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;
using NORBEVAN.DotNet.CL.Utilities.Time;
using Xunit;
using static NORBEVAN.Tests.Harness;

namespace NORBEVAN.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: the bar grid's weekends and timeframes, the candle line
    /// parsers and the parameter reviews.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Builds the UTC times the asserts compare against, with seconds fixed at zero.
        /// </summary>
        private static DateTime Utc(int year, int month, int day, int hour = 0, int minute = 0)
        {
            return new DateTime(year, month, day, hour, minute, 0, DateTimeKind.Utc);
        }

        [Fact]
        public void TheWorkingWeekRunsFromSunday22ToFriday22()
        {
            // Friday 21:59 is still working time, but Friday 22:00, Saturday and Sunday 21:00 are
            // not, until Sunday 22:00 reopens the week.
            Assert.True(Utc(2020, 1, 10, 21, 59).IsWorkDt());
            Assert.False(Utc(2020, 1, 10, 22).IsWorkDt());
            Assert.False(Utc(2020, 1, 11, 12).IsWorkDt());
            Assert.False(Utc(2020, 1, 12, 21).IsWorkDt());
            Assert.True(Utc(2020, 1, 12, 22).IsWorkDt());
            // With the third argument true, one m15 step from Friday 21:45 jumps the weekend to
            // Sunday 22:00; with false it lands on Friday 22:00.
            Assert.Equal(Utc(2020, 1, 12, 22), Utc(2020, 1, 10, 21, 45).Add("m15", 1, true));
            Assert.Equal(Utc(2020, 1, 10, 22), Utc(2020, 1, 10, 21, 45).Add("m15", 1, false));
            // From Thursday to the next Tuesday to Thursday; a month starting on a Saturday counts.
            Assert.Equal(Utc(2020, 1, 14), Utc(2020, 1, 9).Add("d01", 1, true, true));
            Assert.Equal(Utc(2020, 2, 1), Utc(2020, 1, 1).Add("n01", 1, true));
        }

        [Fact]
        public void TheIndexerNumbersWorkingBarsFromTheNewest()
        {
            // Working hours from Friday 20:00 to Monday 01:00 are six bars, since the weekend
            // hours are left out.
            var hourly = new Indexer(Utc(2020, 1, 10, 20), Utc(2020, 1, 13, 1), "h01");
            Assert.Equal(new[] { Utc(2020, 1, 13, 1), Utc(2020, 1, 13), Utc(2020, 1, 12, 23), Utc(2020, 1, 12, 22), Utc(2020, 1, 10, 21), Utc(2020, 1, 10, 20) },
                hourly.Indices.Select(hourly.DtFromIndex));
            // Index 0 is the newest bar (Monday 01:00), so Friday 21:00 is index 4.
            Assert.Equal(4, hourly.IndexFromDt(Utc(2020, 1, 10, 21)));
            // With the extra true argument every hour counts: Friday 20:00 through Monday 01:00
            // inclusive is 54 bars.
            Assert.Equal(54, new Indexer(Utc(2020, 1, 10, 20), Utc(2020, 1, 13, 1), "h01", true).Length);

            var daily = new Indexer(Utc(2020, 1, 9), Utc(2020, 1, 14), "d01");
            Assert.Equal(new[] { Utc(2020, 1, 14), Utc(2020, 1, 13), Utc(2020, 1, 10), Utc(2020, 1, 9) }, daily.ReversedDts);
            // Indices past the oldest bar go on back in time, over the weekend.
            Assert.Equal(Utc(2020, 1, 3), daily.DtFromIndex(7));

            // A start time of 20:30 is off the hourly grid, so construction throws.
            Assert.Throws<NonCompliantDtException>(() => new Indexer(Utc(2020, 1, 10, 20, 30), Utc(2020, 1, 13), "h01"));
            // A d01 step needs a midnight time, and 04:00 is rejected.
            Assert.Throws<NonCompliantDtException>(() => Utc(2020, 1, 13, 4).Add("d01"));
            // An unknown timeframe such as "h05" throws a different exception from an off-grid
            // time.
            Assert.Throws<InvalidOrUnknownTimeframeDesignation>(() => new Indexer(Utc(2020, 1, 10), Utc(2020, 1, 13), "h05"));
        }

        [Fact]
        public void InputTimesAreShortIsoInUtc()
        {
            var dt = "2020-01-06T10:30".AsShortIsoStrToDt();
            Assert.Equal(Utc(2020, 1, 6, 10, 30), dt);
            Assert.Equal(DateTimeKind.Utc, dt.Kind);
            // A space instead of "T" is rejected, as is a lowercase "t" with seconds.
            Assert.Throws<FormatException>(() => "2020-01-06 10:30".AsShortIsoStrToDt());
            Assert.Throws<FormatException>(() => "2020-01-06t10:30:00".AsShortIsoStrToDt());
            // Blank input raises the library's own exception rather than FormatException.
            Assert.Throws<NullOrEmpryStringException>(() => " ".AsShortIsoStrToDt());
        }

        [Fact]
        public void NorbevanCsvLinesNeedFifteenParsableFields()
        {
            var candle = "DEF,EUR,USD,D01,2020,1,6,0,0,1,1.1,1.2,1.0,1.15,7".ToCandleRecordAsNorbevanCsvLine();
            // The four text fields come back lowercased, and the tenth field "1" sets Iss.
            Assert.Equal(new[] { "def", "eur", "usd", "d01" }, new[] { candle.Bs, candle.Nsym, candle.Dsym, candle.Tfr });
            Assert.Equal(Utc(2020, 1, 6), candle.Dt);
            Assert.True(candle.Iss);
            Assert.Equal(new[] { 1.1m, 1.2m, 1.0m, 1.15m }, new[] { candle.Opv, candle.Hiv, candle.Lov, candle.Clv });
            Assert.Equal(7, candle.Vlv);
            // Fourteen fields, an unparsable price or an empty line each give null rather than
            // throwing.
            Assert.Null("def,eur,usd,d01,2020,1,6,0,0,0,1.1,1.2,1.0,1.15".ToCandleRecordAsNorbevanCsvLine());
            Assert.Null("def,eur,usd,d01,2020,1,6,0,0,0,1.1,x,1.0,1.15,7".ToCandleRecordAsNorbevanCsvLine());
            Assert.Null("".ToCandleRecordAsNorbevanCsvLine());
        }

        [Fact]
        public void MetaStockCsvLinesNeedNineOrTenFieldsAKnownPeriodAndADate()
        {
            var candle = "EURUSD, 60, 20200106, 103000, 1.1, 1.2, 1.0, 1.15, 7, 0".ToCandleRecordAsMsCsvLine();
            // The six-letter ticker splits into two three-letter symbols and period 60 maps to
            // "h01"; spaces after the commas are tolerated.
            Assert.Equal(new[] { "eur", "usd", "h01" }, new[] { candle.Nsym, candle.Dsym, candle.Tfr });
            Assert.Equal(Utc(2020, 1, 6, 10, 30), candle.Dt);
            // With a second argument, a ticker that is not a currency pair keeps its whole name,
            // lowercased, as Nsym.
            Assert.Equal("gold", "GOLD,D,20200106,000000,1,1,1,1,1".ToCandleRecordAsMsCsvLine("oz").Nsym);
            // The header row, eight fields, the unknown period 7 and a seven-digit date all yield
            // null.
            Assert.Null("<TICKER>,<PER>,<DTYYYYMMDD>,<TIME>,<OPEN>,<HIGH>,<LOW>,<CLOSE>,<VOL>".ToCandleRecordAsMsCsvLine());
            Assert.Null("EURUSD,D,20200106,000000,1,1,1,1".ToCandleRecordAsMsCsvLine());
            Assert.Null("EURUSD,7,20200106,000000,1,1,1,1,1".ToCandleRecordAsMsCsvLine());
            Assert.Null("EURUSD,D,2020016,000000,1,1,1,1,1".ToCandleRecordAsMsCsvLine());
        }

        [Fact]
        public void ACandleIsValidWhenItsHighAndLowBoundItAndItsVolumeIsNotNegative()
        {
            // Flat prices with zero volume pass; a close above the high, a low above the open, or
            // a negative volume fails.
            Assert.True(Util.IsCorrectOhlcvRelation(1m, 1m, 1m, 1m, 0));
            Assert.False(Util.IsCorrectOhlcvRelation(1m, 1.1m, 0.9m, 1.2m, 5));
            Assert.False(Util.IsCorrectOhlcvRelation(1m, 1.1m, 1.05m, 1.08m, 5));
            Assert.False(Util.IsCorrectOhlcvRelation(1m, 1.1m, 0.9m, 1m, -1));
        }

        private static string[] Review(string type, params string[] parameters)
        {
            // The form is disposed as soon as the review array has been read.
            using (var form = new DotNet.WF.Forms.DocumentForm(null, Main))
                return Attach(form.Document, type, parameters).InvalidParametersReview;
        }

        [Fact]
        public void NaturalNumberParametersAreReviewed() => OnUiThread(() =>
        {
            Assert.Equal(new[] { "Parameter not set" }, Review("sma"));
            Assert.Equal(new[] { "Invalid natural number designation" }, Review("sma", "2.5"));
            Assert.Equal(new[] { "Invalid natural number designation" }, Review("sma", "0"));
            // "1" is a natural number, yet sma rejects it as out of domain, and "2" is the
            // smallest value shown to pass.
            Assert.Equal(new[] { "Argument out of domain" }, Review("sma", "1"));
            Assert.Null(Review("sma", "2"));
            Assert.Equal(new[] { "Invalid natural number designation" }, Review("minmax", "-1"));
        });

        [Fact]
        public void RealNumberParametersAreReviewed() => OnUiThread(() =>
        {
            Assert.Equal(new[] { "Invalid real number designation" }, Review("div", "NaN"));
            // A negative divisor passes, while zero gets its own message.
            Assert.Equal(new[] { "Argument out of domain (zero divisor)" }, Review("div", "0"));
            Assert.Null(Review("div", "-2"));
            Assert.Equal(new[] { "Argument out of domain" }, Review("lf", "1"));
            Assert.Null(Review("lf", "0.5"));
            // The review holds one entry per expected parameter, so the third, never given, is
            // reported as not set.
            Assert.Equal(new[] { null, "Invalid positive number designation", "Parameter not set" }, Review("mppm", "5", "0"));
        });

        [Fact]
        public void InputAndNeuroParametersAreReviewed() => OnUiThread(() =>
        {
            var review = Review("input", "", "a,b", "eur", "eur", "h05", "2020-01-06t00:00", "2020-01-10t00:00");
            // Entries match the seven parameters; "eur" passes alone and is flagged only when the
            // next symbol repeats it.
            Assert.Equal(new[] { "Parameter not set", "Invalid subbase designation", null, "Nsym equals dsym", "Invalid timeframe designation", null, null }, review);
            // A four-letter symbol such as "euro" is rejected.
            Assert.Equal("Invalid symbol designation", Review("input", "x", "def", "euro", "usd", "d01", "x", "x")[2]);

            Assert.Equal(new[] { "Non-eg file specified for the neural network file" }, Review("neuro", "network.txt"));
            // TempFile gives a path with no file behind it, so the existence check fails.
            Assert.Equal(new[] { "Non-existing file specified for the neural network file" }, Review("neuro", TempFile(".eg")));
            var corrupt = TempFile(".eg");
            // A file with the right extension but content that cannot be loaded gets the third
            // message.
            File.WriteAllText(corrupt, "layers=two");
            Assert.Equal(new[] { "Could not load the neural network file specified" }, Review("neuro", corrupt));
        });

        [Fact]
        public void OnlyMandatoryInputsAreRequired() => OnUiThread(() =>
        {
            var document = new Document();
            var diff = Attach(document, "diff", "1");
            // The diff block has two inputs, but only the first is mandatory, so only it is
            // reported.
            Assert.Equal(new[] { "Input not set", null }, diff.InvalidInputsReview);
            Wire(diff, 0, Attach(document, "mono", "1"), 0);
            // Wiring output 0 of a mono block into input 0 clears the whole review to null.
            Assert.Null(diff.InvalidInputsReview);
        });
    }
}
