/*
 * Reads candle records from a text file by parsing each line with ToCandleRecordAsMsCsvLine,
 * keeping non-null valid records and applying the reader's Bs to them when it is set. It then
 * filters them by NSym, DSym, Tfr and the requested date bounds, and stores them in the base
 * class's dictionary keyed by timestamp. Finally it calls CommitDataReadOperation, which builds
 * the indexed and gap-filled buffers. Because Ixr is still null at this point, Tfr here returns
 * the requested timeframe.
 */
using System;
using System.IO;
using System.Linq;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;
using NORBEVAN.DotNet.CL.Utilities.Time;

namespace NORBEVAN.DotNet.CL.IO
{
    public class MetaStockCsvOhlcviReader : OhlcviReader
    {
        public MetaStockCsvOhlcviReader(string ss = null, string bs = null, string nSym = null, string dSym = null, string tfr = null, bool includeWeekends = false,
            DateTime? fDt = null, DateTime? lDt = null
        ) : base(ss, bs, nSym, dSym, tfr, includeWeekends, fDt, lDt)
        {
        }

        public override void InitiateExecution()
        {
            // A reader runs once: CommitDataReadOperation always sets either IsReady or IsFailed,
            // so a second call throws.
            if (IsReady || IsFailed) throw new RepeatedExecutionException();
            OriginalReadBufferDictionary = new System.Collections.Generic.Dictionary<DateTime, CandleRecord>();
            // A missing file, or any exception while reading or parsing, leaves the dictionary
            // empty or partly filled, and the commit below still runs.
            if (File.Exists(Ss))
                try
                {
                    var bufferArray = File.ReadAllLines(Ss);
                    var sourceRaws = bufferArray.Select(line => line.ToCandleRecordAsMsCsvLine(null)).Where(c => c != null && c.IsValid).ToList();
                    // A non-blank Bs given to the reader replaces the Bs parsed from each line.
                    if (!string.IsNullOrWhiteSpace(Bs)) foreach (var sourceRaw in sourceRaws) sourceRaw.Bs = Bs;
                    // With NSym, DSym and Tfr all set, records must match all three and fall
                    // within whichever date bounds are given; when only the start bound is given,
                    // records with Iss set are also dropped. If any of the three is blank, only
                    // the first parsed record is kept, whatever the dates.
                    var items = string.IsNullOrWhiteSpace(NSym) || string.IsNullOrWhiteSpace(DSym) || string.IsNullOrWhiteSpace(Tfr) || !RequestedFDt.HasValue ||
                                !RequestedLDt.HasValue
                        ? (string.IsNullOrWhiteSpace(NSym) || string.IsNullOrWhiteSpace(DSym) || string.IsNullOrWhiteSpace(Tfr) || !RequestedFDt.HasValue || RequestedLDt.HasValue
                            ? (string.IsNullOrWhiteSpace(NSym) || string.IsNullOrWhiteSpace(DSym) || string.IsNullOrWhiteSpace(Tfr) || RequestedFDt.HasValue || !RequestedLDt.HasValue
                                ? (string.IsNullOrWhiteSpace(NSym) || string.IsNullOrWhiteSpace(DSym) || string.IsNullOrWhiteSpace(Tfr) || RequestedFDt.HasValue || RequestedLDt.HasValue
                                    ? sourceRaws.Take(1)
                                    : sourceRaws.Where(c => c.Nsym == NSym && c.Dsym == DSym && c.Tfr == Tfr).ToList())
                                : sourceRaws.Where(c => c.Nsym == NSym && c.Dsym == DSym && c.Tfr == Tfr && c.Dt.IsNotLater(RequestedLDt)).ToList())
                            : sourceRaws.Where(c => c != null && c.IsValid && !c.Iss && c.Nsym == NSym && c.Dsym == DSym && c.Tfr == Tfr && c.Dt.IsNotEarlier(RequestedFDt)).ToList())
                        : sourceRaws.Where(c => c.Nsym == NSym && c.Dsym == DSym && c.Tfr == Tfr && c.Dt.IsNotEarlier(RequestedFDt) && c.Dt.IsNotLater(RequestedLDt)).ToList();
                    // The Where runs lazily, so ContainsKey sees records added earlier in this
                    // loop and the first record for a timestamp wins. A record with a null Dt
                    // throws on .Value, and the catch then keeps the entries already added.
                    foreach (var item in items.Where(c => !OriginalReadBufferDictionary.ContainsKey(c.Dt.Value))) OriginalReadBufferDictionary[item.Dt.Value] = item;
                }
                catch
                {
                }
            // Runs even when the file is missing, so an empty dictionary marks the reader as
            // failed.
            CommitDataReadOperation();
        }
    }
}
