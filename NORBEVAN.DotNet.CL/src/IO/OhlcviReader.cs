/*
 * Abstract base for readers that load candle records from a source, align them on a time grid and
 * fill the gaps. A derived InitiateExecution fills OriginalReadBufferDictionary and calls
 * CommitDataReadOperation. That method sets IsReady or IsFailed and builds an Indexer from the
 * data's date range, clipped to the requested bounds. It then places each record at its grid index
 * in ReadBuffer and calls FillGaps, which puts synthesized records for empty slots into
 * SyntBuffer. Once Ixr exists it answers Tfr, FDt and LDt, and the indexer prefers synthesized
 * records. Factory picks the concrete reader from an addresser's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;
using NORBEVAN.DotNet.CL.Utilities.Time;

namespace NORBEVAN.DotNet.CL.IO
{
    public abstract class OhlcviReader : IOhlcviReader
    {
        /// <summary>
        /// Constructor values that answer Tfr, FDt and LDt until Ixr exists; the dates also clip
        /// the range in CommitDataReadOperation.
        /// </summary>
        protected string RequestedTfr = null;
        protected DateTime? RequestedFDt = null;
        protected DateTime? RequestedLDt = null;
        /// <summary>
        /// Keyed by record timestamp and filled by the derived reader; null or empty at commit
        /// marks the reader failed.
        /// </summary>
        protected Dictionary<DateTime, CandleRecord> OriginalReadBufferDictionary = null;

        /// <summary>
        ///     The entire data stored, read from the data storage - i.e. without any artifically generated record
        /// </summary>
        protected CandleRecord[] ReadBuffer = null;

        /// <summary>
        ///     In cases when the read buffer contains missing records it is possible to generate some artifically - this array
        ///     will contain exactly and only the artifically generated assets
        /// </summary>
        protected CandleRecord[] SyntBuffer = null;

        /// <summary>
        ///     This method shall be defined by each and every derived class to perform the actual read-out from the sourece
        ///     object, as per the requirements expressed in the constructor, and characeristics expressed by
        ///     {RequestedTfr,RequestedFDt,RequestedLDt}, and
        ///     populate the OriginalReadBufferDictionary, after that the method CommitDataReadOperation() shall be called to
        ///     finalize the read-out operation and take care of populating the other major buffers
        /// </summary>
        public abstract void InitiateExecution();

        /// <summary>
        ///     OhlcviReader
        /// </summary>
        /// <param name="ss">Synonimous to File,Path,Connection,etc.</param>
        /// <param name="includeWeekends">The default is false</param>
        protected OhlcviReader(string ss, string bs, string nSym, string dSym, string tfr, bool includeWeekends = false, DateTime? fDt = null,
            DateTime? lDt = null
        )
        {
            // Each bound, when given, must be DateTimeKind.Utc; a Local or Unspecified bound
            // throws before any property is set.
            if (fDt.HasValue) if (fDt.Value.Kind != DateTimeKind.Utc) throw new NonUtcDtException();
            if (lDt.HasValue) if (lDt.Value.Kind != DateTimeKind.Utc) throw new NonUtcDtException();

            Ss = ss;
            Bs = bs;
            NSym = nSym;
            DSym = dSym;
            RequestedTfr = tfr;
            IncludeWeekends = includeWeekends;
            RequestedFDt = fDt;
            RequestedLDt = lDt;
        }

        /// <summary>
        ///     Synonimous to File,Path,Connection,etc.
        /// </summary>
        public string Ss { get; protected set; }

        public string Bs { get; protected set; }
        public string NSym { get; protected set; }
        public string DSym { get; protected set; }
        /// <summary>
        /// Before a successful commit this returns the requested value; afterwards it returns the
        /// indexer's, which comes from the first record when no timeframe was requested.
        /// </summary>
        public string Tfr
        {
            get
            {
                return Ixr != null ? Ixr.Tfr : RequestedTfr;
            }
        }
        public bool IncludeWeekends { get; protected set; }
        /// <summary>
        /// After commit this is the actual grid start, which can be later than the requested bound
        /// when the data begins later.
        /// </summary>
        public DateTime? FDt
        {
            get
            {
                return Ixr != null ? (DateTime?)Ixr.FDt : RequestedFDt;
            }
        }
        public DateTime? LDt
        {
            get
            {
                return Ixr != null ? (DateTime?)Ixr.LDt : RequestedLDt;
            }
        }
        public Indexer Ixr { get; protected set; }
        public bool IsReady { get; protected set; }
        public bool IsFailed { get; protected set; }

        /// <summary>
        /// A synthesized record wins over a read one at the same index; an index past both buffers,
        /// or one empty in both, gives null.
        /// </summary>
        public CandleRecord this[int i]
        {
            get
            {
                return SyntBuffer != null && SyntBuffer.Length > i && SyntBuffer[i] != null ? SyntBuffer[i] : (ReadBuffer != null && ReadBuffer.Length > i && ReadBuffer[i] != null ? ReadBuffer[i] : null);
            }
        }

        protected void CommitDataReadOperation()
        {
            // The two flags are always set opposite to each other, so exactly one of them is true
            // after a commit.
            if (OriginalReadBufferDictionary == null || OriginalReadBufferDictionary.Count < 1)
            {
                IsReady = false;
                IsFailed = true;
            }
            else
            {
                IsReady = true;
                IsFailed = false;
            }
            if (OriginalReadBufferDictionary == null || OriginalReadBufferDictionary.Count < 1)
            {
                ReadBuffer = null;
                return;
            }
            // Data spanning days 3 to 20 with a requested start of day 5 and no end gives a grid
            // from day 5 to day 20; a requested start earlier than day 3 is ignored.
            var fdt = OriginalReadBufferDictionary.Keys.Min();
            var ldt = OriginalReadBufferDictionary.Keys.Max();
            var actualFDt = (RequestedFDt.HasValue && RequestedFDt.Value > fdt) ? RequestedFDt.Value : fdt;
            var actualLDt = (RequestedLDt.HasValue && RequestedLDt.Value < ldt) ? RequestedLDt.Value : ldt;
            // A non-blank requested timeframe wins; otherwise the Tfr of the first dictionary
            // entry in enumeration order is used.
            var actualTfr = !string.IsNullOrWhiteSpace(RequestedTfr) ? RequestedTfr : OriginalReadBufferDictionary.First().Value.Tfr;
            Ixr = new Indexer(actualFDt, actualLDt, actualTfr, IncludeWeekends);
            ReadBuffer = new CandleRecord[Ixr.Length];
            // A record is placed only when its key equals a grid timestamp exactly; keys not on
            // the grid stay out of ReadBuffer.
            foreach (var dt in Ixr.Dts)
            {
                var index = Ixr.IndexFromDt(dt);
                if (OriginalReadBufferDictionary.ContainsKey(dt))
                    ReadBuffer[index] = OriginalReadBufferDictionary[dt];
            }
            FillGaps();
        }

        protected void FillGaps()
        {
            // A plain Exception is thrown when there is no grid or no read buffer to fill.
            if (Ixr == null || Ixr.Length < 1 || ReadBuffer == null || ReadBuffer.Length < 1) throw new Exception();
            SyntBuffer = new CandleRecord[Ixr.Length];
            // Walks from the highest index down to 0, so each empty slot is built by
            // Util.SynthesizeNext from its right-hand neighbour, read or synthesized; if slots 4
            // and 5 are empty and 6 was read, 5 is built from 6 and then 4 from the synthesized 5.
            for (var i = Ixr.Indices.Max(); i >= 0; i--)
            {
                if (ReadBuffer[i] == null && SyntBuffer[i] == null)
                {
                    if (ReadBuffer[i + 1] != null) SyntBuffer[i] = Util.SynthesizeNext(ReadBuffer[i + 1], null, true);
                    else if (SyntBuffer[i + 1] != null) SyntBuffer[i] = Util.SynthesizeNext(SyntBuffer[i + 1], null, true);
                    else throw new NotImplementedException("Solution for this situation is not implemented yet");
                }
            }
        }

        /// <summary>
        /// Maps addresser.Type to a concrete reader, passing addresser.Ss as the source and all
        /// other arguments unchanged; any other type throws SupportNotImplementedException. Callers
        /// still run InitiateExecution on the returned reader.
        /// </summary>
        public static IOhlcviReader Factory(DsAddresser addresser, string bs = null, string nSym = null, string dSym = null, string tfr = null, bool includeWeekends = false, DateTime? fDt = null,
            DateTime? lDt = null
        )
        {
            switch (addresser.Type)
            {
                case DsType.NorbevanMsSql: return new MssqlDbOhlcviReader(addresser.Ss, bs, nSym, dSym, tfr, includeWeekends, fDt, lDt);
                case DsType.NorbevanSqLite: return new SqliteDbOhlcviReader(addresser.Ss, bs, nSym, dSym, tfr, includeWeekends, fDt, lDt);
                case DsType.NorbevanCsv: return new NorbevanCsvOhlcviReader(addresser.Ss, bs, nSym, dSym, tfr, includeWeekends, fDt, lDt);
                case DsType.MetaStockCsv: return new MetaStockCsvOhlcviReader(addresser.Ss, bs, nSym, dSym, tfr, includeWeekends, fDt, lDt);
                default: throw new SupportNotImplementedException();
            }
        }
    }
}
