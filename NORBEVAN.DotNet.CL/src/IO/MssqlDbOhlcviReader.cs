/*
 * Loads OHLCV candles from a SQL Server table named cdls into the base reader's buffer, keyed by
 * each candle's UTC minute. InitiateExecution first picks one of five query texts, depending on
 * which of the four text filters and the two date bounds are set. It binds the text filters as
 * parameters and lets SQL narrow rows only by whole years and iss = 0. Each returned row then
 * becomes a timestamp and is kept only if it is the first at that time and passes the validity and
 * requested-range checks. CommitDataReadOperation runs in a finally block, so it follows every
 * attempt, whether it succeeds or fails.
 */
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;
using NORBEVAN.DotNet.CL.Utilities.Time;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace NORBEVAN.DotNet.CL.IO
{
    /// <summary>
    /// Ss is used as the SQL Server connection string; every other piece of state lives in the
    /// OhlcviReader base.
    /// </summary>
    public class MssqlDbOhlcviReader : OhlcviReader
    {
        #region Sql query text templates

        /// <summary>
        /// Fallback query used whenever any of Bs, NSym, DSym or Tfr is blank. It has no where
        /// clause, no iss filter and no order by, so SQL Server may return any single row.
        /// </summary>
        private const string SqlSelectAnyOneTemplate = "select top 1 " +
                "[bs], " +
                "[nsym], " +
                "[dsym], " +
                "[tfr], " +
                "[year], " +
                "[month], " +
                "[day], " +
                "[hour], " +
                "[minute], " +
                "[iss], " +
                "[opv], " +
                "[hiv], " +
                "[lov], " +
                "[clv], " +
                "[vlv] " +
                "from [cdls];";

        private const string SqlSelectTemplate = "select " +
                "[bs], " +
                "[nsym], " +
                "[dsym], " +
                "[tfr], " +
                "[year], " +
                "[month], " +
                "[day], " +
                "[hour], " +
                "[minute], " +
                "[iss], " +
                "[opv], " +
                "[hiv], " +
                "[lov], " +
                "[clv], " +
                "[vlv] " +
                "from [cdls] ";

        /// <summary>
        /// Slots {4} and {5} are numbered after the four text values that string.Format receives
        /// first but never prints; those texts reach SQL only as the @ parameters. For FDt in 2019
        /// and LDt in 2021 the text reads [year] &gt;= 2019 and [year] &lt;= 2021, so every month
        /// of both edge years comes back and the exact bounds are left to the per-row checks.
        /// </summary>
        private const string SqlWhereTemplate = "where [bs] = @bs and [nsym] = @nsym and [dsym] = @dsym and [tfr] = @tfr and [year] >= {4} and [year] <= {5} and [iss] = 0;";
        private const string SqlWhereAllYearsTemplate = "where [bs] = @bs and [nsym] = @nsym and [dsym] = @dsym and [tfr] = @tfr and [iss] = 0;";
        private const string SqlWhereFromYearTemplate = "where [bs] = @bs and [nsym] = @nsym and [dsym] = @dsym and [tfr] = @tfr and [year] >= {4} and [iss] = 0;";
        private const string SqlWhereToYearTemplate = "where [bs] = @bs and [nsym] = @nsym and [dsym] = @dsym and [tfr] = @tfr and [year] <= {4} and [iss] = 0;";

        /// <summary>
        /// These are constant joins done at compile time; the trailing space in the select part
        /// keeps it separate from the where part.
        /// </summary>
        private const string SqlSelectWhereTemplate = SqlSelectTemplate + SqlWhereTemplate;
        private const string SqlSelectWhereAllYearsTemplate = SqlSelectTemplate + SqlWhereAllYearsTemplate;
        private const string SqlSelectWhereFromYearTemplate = SqlSelectTemplate + SqlWhereFromYearTemplate;
        private const string SqlSelectWhereToYearTemplate = SqlSelectTemplate + SqlWhereToYearTemplate;

        #endregion Sql query text templates

        /// <summary>
        /// Arguments go to the base unchanged and any may be omitted; a blank text filter makes
        /// InitiateExecution fall back to the single unfiltered row.
        /// </summary>
        public MssqlDbOhlcviReader(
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
        /// Runs the read once: a repeat call throws when IsReady or IsFailed is already set. FDt
        /// and LDt shape the SQL year range, while RequestedTfr, RequestedFDt and RequestedLDt
        /// decide which rows are accepted.
        /// </summary>
        public override void InitiateExecution()
        {
            // Throw an exception if the InitiateExecution() is called more than once.
            if (IsReady || IsFailed) throw new RepeatedExecutionException();

            // Define queries.
            var sql = !string.IsNullOrWhiteSpace(Bs) && !string.IsNullOrWhiteSpace(NSym)
                 && !string.IsNullOrWhiteSpace(DSym) && !string.IsNullOrWhiteSpace(Tfr)
                 && FDt != null && LDt != null
                    ? string.Format(SqlSelectWhereTemplate, Bs, NSym, DSym, Tfr, FDt.Value.Year, LDt.Value.Year)
                 : !string.IsNullOrWhiteSpace(Bs) && !string.IsNullOrWhiteSpace(NSym)
                 && !string.IsNullOrWhiteSpace(DSym) && !string.IsNullOrWhiteSpace(Tfr)
                 && FDt != null && LDt == null
                    ? string.Format(SqlSelectWhereFromYearTemplate, Bs, NSym, DSym, Tfr, FDt.Value.Year)
                 : !string.IsNullOrWhiteSpace(Bs) && !string.IsNullOrWhiteSpace(NSym)
                 && !string.IsNullOrWhiteSpace(DSym) && !string.IsNullOrWhiteSpace(Tfr)
                 && FDt == null && LDt != null
                    ? string.Format(SqlSelectWhereToYearTemplate, Bs, NSym, DSym, Tfr, LDt.Value.Year)
                 : !string.IsNullOrWhiteSpace(Bs) && !string.IsNullOrWhiteSpace(NSym)
                 && !string.IsNullOrWhiteSpace(DSym) && !string.IsNullOrWhiteSpace(Tfr)
                 && FDt == null && LDt == null
                    ? string.Format(SqlSelectWhereAllYearsTemplate, Bs, NSym, DSym, Tfr)
                    : SqlSelectAnyOneTemplate;

            // Now read data rows.
            OriginalReadBufferDictionary = new Dictionary<DateTime, CandleRecord>();
            // Any connection, query or cast failure propagates out of this method, after
            // CommitDataReadOperation has marked the reader failed, or ready with the rows read.
            try
            {
                // The using blocks dispose the reader, the command and then the connection, even
                // when a row throws, before the finally commits.
                using (var conn = new SqlConnection(Ss))
                {
                    conn.Open();
                    using (var command = new SqlCommand(sql, conn))
                    {
                        // The value is in seconds; a query that runs longer raises a SqlException,
                        // which leaves the method through the finally.
                        command.CommandTimeout = 240; // four minutes.

                        // The fallback text has no @ placeholders, so parameters are bound only
                        // for the four filtered queries. A value comparison tells them apart
                        // because the fallback is used as is and never passed through
                        // string.Format.
                        if (sql != SqlSelectAnyOneTemplate)
                        {
                            command.Parameters.AddWithValue("@bs", Bs);
                            command.Parameters.AddWithValue("@nsym", NSym);
                            command.Parameters.AddWithValue("@dsym", DSym);
                            command.Parameters.AddWithValue("@tfr", Tfr);
                        }

                        using (var reader = command.ExecuteReader())
                        {
                            // For each row, the parts year through minute build a UTC DateTime
                            // with zero seconds. For example, 2021, 3, 5, 14, 30 gives 2021-03-05
                            // 14:30:00, while day 31 in month 4 makes the constructor throw and
                            // ends the read. A later row at the same timestamp is skipped, so the
                            // first copy returned stays.
                            while (reader.Read())
                            {
                                #region Parameters

                                // These are unboxing casts: each column must arrive as exactly
                                // string, int or decimal. A bigint, a float or a NULL throws
                                // InvalidCastException, and the rows buffered before it remain.
                                var bs = (string)reader["bs"];
                                var nSym = (string)reader["nsym"];
                                var dSym = (string)reader["dsym"];
                                var tfr = (string)reader["tfr"];
                                // Filtered queries require iss = 0, so only the fallback row can
                                // produce Iss = true below.
                                var iss = (int)reader["iss"];
                                var year = (int)reader["year"];
                                var month = (int)reader["month"];
                                var day = (int)reader["day"];
                                var hour = (int)reader["hour"];
                                var minute = (int)reader["minute"];
                                var opv = (decimal)reader["opv"];
                                var hiv = (decimal)reader["hiv"];
                                var lov = (decimal)reader["lov"];
                                var clv = (decimal)reader["clv"];
                                var vlv = (int)reader["vlv"];

                                #endregion Parameters

                                // Calculate the date/time.
                                var dt = new DateTime(year, month, day, hour, minute, 0, DateTimeKind.Utc);

                                // Add the candle at (dt) to the read buffer, if valid and required.
                                if (!OriginalReadBufferDictionary.ContainsKey(dt) && TimeTools.IsValidDtForTfr(dt, RequestedTfr)
                                    && Util.IsCorrectOhlcvRelation(opv, hiv, lov, clv, vlv)
                                    && TimeTools.IsNotEarlier(dt, RequestedFDt)               // greater than or equal to (RequestedFDt)
                                    && TimeTools.IsNotLater(dt, RequestedLDt)         // smaller than or equal to (RequestedLDt)
                                )
                                    OriginalReadBufferDictionary[dt] = new CandleRecord()
                                    {
                                        Bs = bs,
                                        Nsym = nSym,
                                        Dsym = dSym,
                                        Tfr = tfr,
                                        Dt = dt,
                                        Iss = iss == 1,
                                        Opv = opv,
                                        Hiv = hiv,
                                        Lov = lov,
                                        Clv = clv,
                                        Vlv = vlv,
                                    };
                            }
                        }
                    }
                }
            }
            finally
            {
                // Notify all awaiters and invoke the done event.
                CommitDataReadOperation();
            }
        } // public override void InitiateExecution()
    } // public class MssqlDbOhlcviReader : OhlcviReader
}
