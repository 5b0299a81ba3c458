/*
 * Checks a document's core behaviour without the toolbar: a run flowing from an input block
 * through an sma block into an output block, a round trip through an XML file, the review of
 * misconfigured blocks, and CSV export of one block's outputs. Blocks are built with Series,
 * Attach and Wire, and Run starts execution and pumps the UI thread until nothing is busy.
 */
using System;
using System.IO;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.IO;
using NORBEVAN.DotNet.WF.Forms;
using Xunit;
using static NORBEVAN.Tests.Harness;

namespace NORBEVAN.Tests
{
    public class DocumentTests
    {
        [Fact]
        public void TheInputsCompletionRunsTheChainDownToTheOutput() => OnUiThread(() =>
        {
            using (var form = new DocumentForm(null, Main))
            {
                var document = form.Document;
                // Bars are given newest first with open, high, low and close all equal, so output
                // 3 of the input block, wired below, carries 7, 5, 3, 1.
                var input = Series(document, 7, 5, 3, 1);
                var sma = Attach(document, "sma", "2");
                var output = Attach(document, "output");
                Wire(sma, 0, input, 3);
                Wire(output, 0, input, 0);
                // Only inputs 0 and 6 of the seven are wired, so Outputs below has seven slots
                // with slot 1 null.
                Wire(output, 6, sma, 0);

                Run(document);

                Assert.True(output.IsReady);
                Assert.Same(input.Ixr, output.Ixr);
                Assert.Equal(7, output.Outputs.Length);
                Near(new[] { 7.0, 5, 3, 1 }, output.Outputs[0]);
                Assert.Null(output.Outputs[1]);
                // A two-bar average has one value fewer than its input: (7+5)/2 = 6, (5+3)/2 = 4,
                // (3+1)/2 = 2.
                Near(new[] { 6.0, 4, 2 }, output.Outputs[6]);
            }
        });

        [Fact]
        public void ASavedDocumentLoadsBackWithItsBlocks() => OnUiThread(() =>
        {
            var document = new Document();
            var input = Attach(document, "input", "ds", "", "eur", "usd", "d01", "2020-01-06t00:00", "2020-01-10t00:00");
            var sma = Attach(document, "sma", "2");
            var output = Attach(document, "output");
            input.X = 10; input.Y = 20; sma.X = 200; sma.Y = 30; output.X = 400; output.Y = 40;
            Wire(sma, 0, input, 3);
            Wire(output, 3, input, 3);
            Wire(output, 6, sma, 0);
            var file = TempFile(".xml");
            document.SerializeToFile(file);

            var loaded = new Document();
            loaded.DeserializeFromFile(file);
            // Neither the load nor the save holds on to the file, so it can be saved over.
            loaded.SerializeToFile(file);
            loaded.SerializeToFile(file);

            Assert.Equal(new[] { "input", "sma", "output" }, loaded.Blocks.Select(b => b.BlockTypeDesctiptor.UniformName));
            Assert.Equal(new[] { 0, 1, 2 }, loaded.Blocks.Select(b => b.Id));
            Assert.Equal(new[] { 10, 200, 400 }, loaded.Blocks.Select(b => b.X));
            Assert.Equal(new[] { 20, 30, 40 }, loaded.Blocks.Select(b => b.Y));
            // The empty second parameter of the input block comes back as null.
            Assert.Equal(new[] { "ds", null, "eur", "usd", "d01", "2020-01-06t00:00", "2020-01-10t00:00" }, loaded.Blocks[0].Parameters);
            Assert.Equal(new[] { "2" }, loaded.Blocks[1].Parameters);
            // Links are restored to the loaded blocks themselves, with the source output index in
            // Item2.
            var inputs = loaded.Blocks[2].Inputs;
            Assert.Equal(7, inputs.Length);
            Assert.Null(inputs[0]);
            Assert.Same(loaded.Blocks[0], inputs[3].Item1);
            Assert.Equal(3, inputs[3].Item2);
            Assert.Same(loaded.Blocks[1], inputs[6].Item1);
            Assert.Equal(0, inputs[6].Item2);
            Assert.Same(loaded.Blocks[0], loaded.Blocks[1].Inputs[0].Item1);

            // Detaching sma shifts the list, so Blocks[1] is now the output block, the only block
            // left in LastBlocks.
            loaded.DetachBlock(loaded.Blocks[1]);
            Assert.Equal(new[] { loaded.Blocks[1] }, loaded.LastBlocks);
        });

        [Fact]
        public void AMisconfiguredDocumentIsReported() => OnUiThread(() =>
        {
            using (var form = new DocumentForm(null, Main))
            {
                var document = form.Document;
                var input = Series(document, 1, 2, 3);
                var sma = Attach(document, "sma", "2");
                Wire(sma, 0, input, 3);
                Assert.Null(document.InvalidBlocksReview);

                var unwired = Attach(document, "stdev", "1");
                // The data source names a fresh temp path that nothing writes, and the last date
                // is not a date, so both faults land on this block.
                var unreachable = Attach(document, "input", AddDatasource(DsType.NorbevanCsv, TempFile(".csv")), "def", "eur", "usd", "d01", "2020-01-06t00:00", "x");
                var review = document.InvalidBlocksReview;

                // The review is indexed by block Id, with per-parameter messages in Item2 and
                // per-input messages in Item3; a valid block gets null for both.
                Assert.Null(review[sma.Id].Item2);
                Assert.Null(review[sma.Id].Item3);
                Assert.Equal("Argument out of domain", review[unwired.Id].Item2[0]);
                Assert.Equal("Input not set", review[unwired.Id].Item3[0]);
                Assert.Equal("Malformed CS or unreachable or empty DS", review[unreachable.Id].Item2[0]);
                Assert.Equal("Invalid date-time designation", review[unreachable.Id].Item2[6]);
            }
        });

        [Fact]
        public void CsvBlockOutputterWritesTheRowsOfAFinishedBlock() => OnUiThread(() =>
        {
            using (var form = new DocumentForm(null, Main))
            {
                var document = form.Document;
                var input = Series(document, 7, 4, 3, 1);
                var sma = Attach(document, "sma", "2");
                Wire(sma, 0, input, 3);
                Run(document);
                var file = TempFile(".csv");

                // The outputter writes from a worker, so the test pumps the UI thread until
                // RunWorkerCompleted fires.
                var outputter = new CsvBlockOutputter(sma, file);
                var done = false;
                outputter.RunWorkerCompleted += (sender, e) => done = true;
                // The numbers keep their decimal point where the culture writes a comma.
                WithDecimalComma(() =>
                {
                    outputter.Go();
                    Pump(() => done);
                });

                // Rows run newest first as index, date, value: (7+4)/2 = 5.5 on 2020-01-09,
                // (4+3)/2 = 3.5 on 01-08, (3+1)/2 = 2 on 01-07; the oldest bar gets no row.
                Assert.Equal(new[] { "0,2020-01-09t00:00,5.5", "1,2020-01-08t00:00,3.5", "2,2020-01-07t00:00,2" }, File.ReadAllLines(file));
            }
        });
    }
}
