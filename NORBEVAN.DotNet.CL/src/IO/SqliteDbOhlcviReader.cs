/*
 * Loads candles from a SQLite database's cdls table into the base reader's buffer, keyed by UTC
 * minute. The flow matches the SQL Server reader: the query text is picked from which filters are
 * set, the text filters are bound as parameters, and SQL narrows by year and iss = 0. Per-row
 * checks then decide what enters the buffer, and the first row at each timestamp wins. Ss goes
 * straight to SQLiteConnection as its connection string, and CommitDataReadOperation runs in
 * finally after every attempt.
 */
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;
using NORBEVAN.DotNet.CL.Utilities.Time;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace NORBEVAN.DotNet.CL.IO
{
    public class SqliteDbOhlcviReader : OhlcviReader
    {
        #region Sql query text templates

        /// <summary>
        /// Used when any of Bs, NSym, DSym or Tfr is blank. With limit 1 and no where or order by,
        /// the row is whichever one SQLite yields first, and it may have iss set.
        /// </summary>
        private const string SqlSelectAnyOneTemplate = "select " +
                "`bs`, " +
                "`nsym`, " +
                "`dsym`, " +
                "`tfr`, " +
                "`year`, " +
                "`month`, " +
                "`day`, " +
                "`hour`, " +
                "`minute`, " +
                "`iss`, " +
                "`opv`, " +
                "`hiv`, " +
                "`lov`, " +
                "`clv`, " +
                "`vlv` " +
                "from `cdls` limit 1";

        private const string SqlSelectTemplate = "select " +
                "`bs`, " +
                "`nsym`, " +
                "`dsym`, " +
                "`tfr`, " +
                "`year`, " +
                "`month`, " +
                "`day`, " +
                "`hour`, " +
                "`minute`, " +
                "`iss`, " +
                "`opv`, " +
                "`hiv`, " +
                "`lov`, " +
                "`clv`, " +
                "`vlv` " +
                "from `cdls` ";

        /// <summary>
        /// The four text arguments fill slots {0} to {3} in string.Format but appear nowhere in the
        /// text; they travel as @ parameters. Only the years are inlined: FDt 2020-06-15 and LDt
        /// 2020-08-01 give `year` &gt;= 2020 and `year` &lt;= 2020, which returns all of 2020 for
        /// the row checks to trim.
        /// </summary>
        private const string SqlWhereTemplate = "where `bs` = @bs and `nsym` = @nsym and `dsym` = @dsym and `tfr` = @tfr and `year` >= {4} and `year` <= {5} and `iss` = 0;";
        private const string SqlWhereAllYearsTemplate = "where `bs` = @bs and `nsym` = @nsym and `dsym` = @dsym and `tfr` = @tfr and `iss` = 0;";
        private const string SqlWhereFromYearTemplate = "where `bs` = @bs and `nsym` = @nsym and `dsym` = @dsym and `tfr` = @tfr and `year` >= {4} and `iss` = 0;";
        private const string SqlWhereToYearTemplate = "where `bs` = @bs and `nsym` = @nsym and `dsym` = @dsym and `tfr` = @tfr and `year` <= {4} and `iss` = 0;";

        /// <summary>
        /// Constant joins; the trailing space in the select part separates it from the where part.
        /// </summary>
        private const string SqlSelectWhereTemplate = SqlSelectTemplate + SqlWhereTemplate;
        private const string SqlSelectWhereAllYearsTemplate = SqlSelectTemplate + SqlWhereAllYearsTemplate;
        private const string SqlSelectWhereFromYearTemplate = SqlSelectTemplate + SqlWhereFromYearTemplate;
        private const string SqlSelectWhereToYearTemplate = SqlSelectTemplate + SqlWhereToYearTemplate;

        #endregion Sql query text templates

        /// <summary>
        /// Arguments pass to the base unchanged; leaving any text filter blank makes
        /// InitiateExecution read the single fallback row.
        /// </summary>
        public SqliteDbOhlcviReader(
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
        /// Must run once: if IsReady or IsFailed is already set, a repeat call throws. FDt and LDt
        /// shape the SQL year range, while RequestedTfr, RequestedFDt and RequestedLDt decide which
        /// rows are accepted.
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
            // An open, query or cast failure escapes this method, after CommitDataReadOperation
            // has marked the reader failed, or ready with the rows read until then.
            try
            {
                // Disposal runs on the reader, then the command, then the connection, before the
                // finally commits, even when a row throws.
                using (var conn = new SQLiteConnection(Ss))
                {
                    conn.Open();
                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        command.CommandTimeout = 240; // four minutes.

                        // Parameters are bound only for the filtered texts, because the fallback
                        // has no @ placeholders. Since the fallback is never passed through
                        // string.Format, a value comparison is enough to tell it apart.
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
                            // with zero seconds. For example, 2020, 6, 15, 9, 5 gives 2020-06-15
                            // 09:05:00, while month 13 or day 31 in April makes the constructor
                            // throw and ends the read. A later row at the same timestamp is
                            // skipped, so the first copy returned stays.
                            while (reader.Read())
                            {
                                #region Parameters

                                // Unboxing casts require each value to come from the provider as
                                // exactly string, int or decimal. A value of another type, such as
                                // long, or a NULL throws InvalidCastException, and the rows
                                // buffered before it remain.
                                var bs = (string)reader["bs"];
                                var nSym = (string)reader["nsym"];
                                var dSym = (string)reader["dsym"];
                                var tfr = (string)reader["tfr"];
                                // Filtered queries require iss = 0, so Iss = true below can only
                                // come from the fallback row.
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
                                // vlv is read as int like the time parts, and is passed with the
                                // four prices to Util.IsCorrectOhlcvRelation before the row is
                                // kept.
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
    } // public class SqliteDbOhlcviReader : OhlcviReader
}
