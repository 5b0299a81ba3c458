/*
 * Loads candles from a CSV file at path Ss into the base reader's buffer, keyed by each record's
 * Dt. Each line is parsed with Util.ToCandleRecordAsNorbevanCsvLine and filtered by the four text
 * values and by whichever of RequestedFDt and RequestedLDt is set. Records are inserted so that
 * the first one at a given time wins. Unlike the database readers, failures never leave the
 * method: a missing file or any exception yields whatever was buffered, and
 * CommitDataReadOperation is always reached.
 */
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;
using NORBEVAN.DotNet.CL.Utilities.Time;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NORBEVAN.DotNet.CL.IO
{
    public class NorbevanCsvOhlcviReader : OhlcviReader
    {
        /// <summary>
        /// Ss is treated as a file path here, not as a connection string; the other arguments pass
        /// to the base unchanged.
        /// </summary>
        public NorbevanCsvOhlcviReader(
            string ss = null,
            string bs = null,
            string nSym = null,
            string dSym = null,
            string tfr = null,
            bool includeWeekends = false,
            DateTime? fDt = null,
            DateTime? lDt = null
        ) : base(ss, bs, nSym, dSym, tfr, includeWeekends, fDt, lDt)
        {
        }

        /// <summary>
        /// A repeat call throws once IsReady or IsFailed is set. The buffer is replaced before the
        /// file check, so a missing file still commits an empty dictionary.
        /// </summary>
        public override void InitiateExecution()
        {
            // Throw an exception if the InitiateExecution() is called more than once.
            if (IsReady || IsFailed) throw new RepeatedExecutionException();

            // Now read data rows.
            OriginalReadBufferDictionary = new Dictionary<DateTime, CandleRecord>();
            if (File.Exists(Ss))
            {
                // The whole file is read at once. With all four texts set, the bounds decide the
                // branch: both, only the start, only the end, or neither filter accordingly. A
                // blank text takes only the first line's record, unfiltered. Every filtered branch
                // drops null, invalid and Iss records, compares texts with exact ordinal ==, and
                // calls ToList, so an exception raised while parsing any line stops the read
                // before anything is inserted.
                try
                {
                    // Read all lines of the file
                    string[] lines = File.ReadAllLines(Ss);

                    // Parse symbols in the CSV text
                    var candles = string.IsNullOrWhiteSpace(Bs) || string.IsNullOrWhiteSpace(NSym)
                            || string.IsNullOrWhiteSpace(DSym) || string.IsNullOrWhiteSpace(Tfr)
                            || !RequestedFDt.HasValue || !RequestedLDt.HasValue
                        ? (!string.IsNullOrWhiteSpace(Bs) && !string.IsNullOrWhiteSpace(NSym)
                                && !string.IsNullOrWhiteSpace(DSym) && !string.IsNullOrWhiteSpace(Tfr)
                                && RequestedFDt.HasValue && !RequestedLDt.HasValue
                             ? lines
                                   .Select(line => Util.ToCandleRecordAsNorbevanCsvLine(line))
                                   .Where(c => c != null && c.IsValid && !c.Iss && c.Bs == Bs && c.Nsym == NSym && c.Dsym == DSym && c.Tfr == Tfr
                                               && TimeTools.IsNotEarlier(c.Dt, RequestedFDt))	// greater than or equal to (RequestedFDt)
                                   .ToList()
                             : (!string.IsNullOrWhiteSpace(Bs) && !string.IsNullOrWhiteSpace(NSym)
                                 && !string.IsNullOrWhiteSpace(DSym) && !string.IsNullOrWhiteSpace(Tfr)
                                 && !RequestedFDt.HasValue && RequestedLDt.HasValue
                                 ? lines
                                       .Select(line => Util.ToCandleRecordAsNorbevanCsvLine(line))
                                       .Where(c => c != null && c.IsValid && !c.Iss && c.Bs == Bs && c.Nsym == NSym && c.Dsym == DSym && c.Tfr == Tfr
                                                   && TimeTools.IsNotLater(c.Dt, RequestedLDt))	// smaller than or equal to (RequestedLDt)
                                       .ToList()
                                 : (!string.IsNullOrWhiteSpace(Bs) && !string.IsNullOrWhiteSpace(NSym)
                                     && !string.IsNullOrWhiteSpace(DSym) && !string.IsNullOrWhiteSpace(Tfr)
                                     && !RequestedFDt.HasValue && !RequestedLDt.HasValue
                                     ? lines
                                           .Select(line => Util.ToCandleRecordAsNorbevanCsvLine(line))
                                           .Where(c => c != null && c.IsValid && !c.Iss
                                                && c.Bs == Bs && c.Nsym == NSym && c.Dsym == DSym && c.Tfr == Tfr)
                                           .ToList()
                                     : lines
                                           .Select(line => Util.ToCandleRecordAsNorbevanCsvLine(line))
                                           .Take(1)       // Fall back to the first line only!
                                 )
                            )
                        )
                    : lines.Select(line => Util.ToCandleRecordAsNorbevanCsvLine(line))
                            .Where(c => c != null && c.IsValid && !c.Iss
                                && c.Bs == Bs && c.Nsym == NSym && c.Dsym == DSym && c.Tfr == Tfr
                                && TimeTools.IsNotEarlier(c.Dt, RequestedFDt)	        // greater than or equal to (RequestedFDt)
                                && TimeTools.IsNotLater(c.Dt, RequestedLDt)           // smaller than or equal to (RequestedLDt)
                            ).ToList();

                    #region Add unique CandleRecord.Dt keys unordered to verify them by inserting them into the internal buffer

                    // Where is lazy and runs interleaved with the inserts, so ContainsKey sees
                    // records added earlier in this same loop. Two lines both dated 2021-03-05
                    // 14:30 keep only the first. On the Take(1) path, the single parsed record has
                    // passed no null, validity, Iss or filter check before Dt.Value is read.
                    foreach (var c in candles
                                .Where(c =>
                                    !OriginalReadBufferDictionary.ContainsKey(c.Dt.Value)
                                )
                    )
                        OriginalReadBufferDictionary[c.Dt.Value] = c;

                    #endregion Add unique CandleRecord.Dt keys unordered to verify them by inserting them into the internal buffer
                }
                catch
                {
                    // Simply ignore if the CSV file parsing failed!
                }
            }

            // Notify all awaiters and invoke the done event.
            CommitDataReadOperation();
        } // public override void InitiateExecution()
    } // public class NorbevanCsvOhlcviReader : OhlcviReader
}
