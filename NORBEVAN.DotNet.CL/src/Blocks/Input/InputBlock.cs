/*
 * Loads a price series for the configured parameters and exposes it as six aligned output buffers.
 * ParseParameters checks the seven string parameters and stores them in fields that DoWork reads.
 * DoWork runs on the background worker: it asks the document's reader provider for a reader,
 * starts it and copies every record its indexer lists into six arrays. The completion handler
 * installs those arrays and the indexer as the block's outputs, sets the ready and busy flags and
 * raises the completion event. InvalidParametersReview checks each parameter on its own and
 * returns per-slot messages.
 */
using System;
using System.Linq;
using System.ComponentModel;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Collections;
using NORBEVAN.DotNet.CL.Utilities.Time;
using NORBEVAN.DotNet.CL.IO;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Input
{
    public class InputBlock : Block
    {
        /// <summary>
        /// Created in DoWork from the fields below, and used there to read records by index.
        /// </summary>
        private IOhlcviReader OhlcviReader { get; set; }
        private String Ss { get; set; }
        private String Bs { get; set; }
        private String NSym { get; set; }
        private String DSym { get; set; }
        private String Tfr { get; set; }
        private DateTime ReqFDt { get; set; }
        private DateTime ReqLDt { get; set; }
        /// <summary>
        /// Succeeds only for exactly seven parameters: slot 0 non-blank, slots 2 and 3 known symbol
        /// names, slot 4 an accepted timeframe name, and slots 5 and 6 short ISO date-times. A
        /// failing check returns false at once, and fields assigned before it keep their new
        /// values.
        /// </summary>
        protected override bool ParseParameters()
        {
            if (Parameters == null) { return false; }
            if (Parameters.Length != 7) { return false; }
            if (!string.IsNullOrWhiteSpace(Parameters[0])) { Ss = Parameters[0]; }
            else { return false; }
            // Unlike the other slots, a blank slot 1 does not fail; it becomes the literal "def".
            Bs = string.IsNullOrWhiteSpace(Parameters[1]) ? "def" : Parameters[1];
            if (Util.IsKnownSymName(Parameters[2], false)) { NSym = Parameters[2]; }
            else { return false; }
            if (Util.IsKnownSymName(Parameters[3], false)) { DSym = Parameters[3]; }
            else { return false; }
            if (Util.IsCorrectTfrName(Parameters[4], true)) { Tfr = Parameters[4]; }
            else { return false; }
            // Any exception from either conversion makes the parse fail, so no date error escapes
            // this method.
            try
            {
                ReqFDt = TimeTools.AsShortIsoStrToDt(Parameters[5]);
                ReqLDt = TimeTools.AsShortIsoStrToDt(Parameters[6]);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        protected override void DoWork(Object sender, DoWorkEventArgs e)
        {
            OhlcviReader = Document.OhlcviReaderProvider.GetOhlcviReader(Ss, Bs, NSym, DSym, Tfr, false, ReqFDt, ReqLDt);
            // Ixr is read only after InitiateExecution has been called on the new reader.
            OhlcviReader.InitiateExecution();
            Ixr = OhlcviReader.Ixr;
            // When the reader has no indexer, the result carries null arrays. The completion
            // handler then gives six empty outputs and marks the block ready.
            if (Ixr == null) { e.Result = new Tuple<DynamicDoubleArray[], Indexer>(null, Ixr); return; }
            // The slots have a fixed order: 0 Opv, 1 Hiv, 2 Lov, 3 Clv, 4 Vlv, 5 Iss. The
            // completion handler accepts only an array of exactly six.
            var Result = new[] { new DynamicDoubleArray(), new DynamicDoubleArray(), new DynamicDoubleArray(), new DynamicDoubleArray(), new DynamicDoubleArray(), new DynamicDoubleArray() };
            // Each date the indexer lists is turned into an index, and that one index addresses
            // both the reader record and the buffer slot, so all six buffers line up with Ixr. For
            // example, a date mapped to index 4 fills element 4 of every buffer.
            foreach (var Dt in Ixr.Dts)
            {
                var Index = Ixr.IndexFromDt(Dt);
                var Record = OhlcviReader[Index];
                Result[0][Index] = Convert.ToDouble(Record.Opv);
                Result[1][Index] = Convert.ToDouble(Record.Hiv);
                Result[2][Index] = Convert.ToDouble(Record.Lov);
                Result[3][Index] = Convert.ToDouble(Record.Clv);
                Result[4][Index] = Record.Vlv;
                // Iss is stored as 1 for true and 0 for false, so it fits the double buffers.
                Result[5][Index] = Record.Iss ? 1 : 0;
            }
            e.Result = new Tuple<DynamicDoubleArray[], Indexer>(Result, Ixr);
        }
        /// <summary>
        /// Runs when DoWork ends. On success the block becomes ready even with an incomplete
        /// result; on cancellation or error it becomes not ready, and the error and cancel flag are
        /// passed on.
        /// </summary>
        protected override void BackgroundWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null)
            {
                var Result = e.Result as Tuple<DynamicDoubleArray[], Indexer>;
                // Outputs and the indexer are taken from a complete result. Otherwise the outputs
                // are empty, so no block downstream reads those of an earlier run.
                if (Result != null && Result.Item2 != null && Result.Item1 != null && Result.Item1.Length == 6)
                {
                    OutputBuffers = Result.Item1;
                    Ixr = Result.Item2;
                }
                else
                {
                    OutputBuffers = new[] { new DynamicDoubleArray(), new DynamicDoubleArray(), new DynamicDoubleArray(), new DynamicDoubleArray(), new DynamicDoubleArray(), new DynamicDoubleArray() };
                }
                IsReady = true;
                IsBusy = false;
                // The raised event carries a null result; the data stays in OutputBuffers and Ixr.
                FireRunWorkerCompleted(this, new RunWorkerCompletedEventArgs(null, null, false));
            }
            else
            {
                IsReady = false;
                IsBusy = false;
                FireRunWorkerCompleted(this, new RunWorkerCompletedEventArgs(null, e.Error, e.Cancelled));
            }
        }
        /// <summary>
        /// Each non-blank slot is checked on its own. A slot that is not checked keeps whatever
        /// Util.InitErrorsArray put there.
        /// </summary>
        public override String[] InvalidParametersReview
        {
            get
            {
                var Result = new String[BlockTypeDesctiptor.ParametersQty];
                Util.InitErrorsArray(Result, Parameters);
                if (Parameters != null && Parameters.Length > 0 && !string.IsNullOrWhiteSpace(Parameters[0]))
                {
                    Boolean Valid;
                    try
                    {
                        // Only slot 0 is passed, with the other arguments null. The temporary
                        // reader is started to see whether it ends ready and not failed, and any
                        // exception counts as invalid.
                        IOhlcviReader TempOhlcviReader = Document.OhlcviReaderProvider.GetOhlcviReader(Parameters[0], null, null, null, null, false, null, null);
                        TempOhlcviReader.InitiateExecution();
                        Valid = TempOhlcviReader.IsReady && !TempOhlcviReader.IsFailed;
                    }
                    catch
                    {
                        Valid = false;
                    }
                    Result[0] = !Valid ? "Malformed CS or unreachable or empty DS" : null;
                }
                if (Parameters != null && Parameters.Length > 1 && !string.IsNullOrWhiteSpace(Parameters[1]))
                {
                    // Rejects a value that contains a comma, semicolon, backslash, double quote or
                    // single quote.
                    Result[1] = ",;\\\"'".Any(c => Parameters[1].Contains(c)) ? "Invalid subbase designation" : null;
                }
                if (Parameters != null && Parameters.Length > 2 && !string.IsNullOrWhiteSpace(Parameters[2]))
                {
                    Result[2] = !Util.IsKnownSymName(Parameters[2], false) ? "Invalid symbol designation" : null;
                }
                if (Parameters != null && Parameters.Length > 3 && !string.IsNullOrWhiteSpace(Parameters[3]))
                {
                    Result[3] = !Util.IsKnownSymName(Parameters[3], false) ? "Invalid symbol designation" : null;
                    // This check runs last and replaces any earlier message. The comparison is
                    // ordinal and case-sensitive, so values that differ only in case pass.
                    if (Parameters[3] == Parameters[2]) { Result[3] = "Nsym equals dsym"; }
                }
                if (Parameters != null && Parameters.Length > 4 && !string.IsNullOrWhiteSpace(Parameters[4]))
                {
                    Result[4] = !Util.IsCorrectTfrName(Parameters[4], true) ? "Invalid timeframe designation" : null;
                }
                if (Parameters != null && Parameters.Length > 5 && !string.IsNullOrWhiteSpace(Parameters[5]))
                {
                    Boolean Valid;
                    try { TimeTools.AsShortIsoStrToDt(Parameters[5]); Valid = true; }
                    catch { Valid = false; }
                    Result[5] = !Valid ? "Invalid date-time designation" : null;
                }
                if (Parameters != null && Parameters.Length > 6 && !string.IsNullOrWhiteSpace(Parameters[6]))
                {
                    Boolean Valid;
                    try { TimeTools.AsShortIsoStrToDt(Parameters[6]); Valid = true; }
                    catch { Valid = false; }
                    Result[6] = !Valid ? "Invalid date-time designation" : null;
                }
                // Null means that no slot holds a message.
                return Result.All(string.IsNullOrWhiteSpace) ? null : Result;
            }
        }
    }
}
