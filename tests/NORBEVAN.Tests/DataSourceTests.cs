/*
 * Each test puts one set of daily bars into a kind of data source: CSV text in two layouts, a
 * SQLite cdls table, or that same table opened through the SqlClient classes. The source is
 * registered with AddDatasource and read back through Main.GetOhlcviReader over a Monday-to-Friday
 * range. Each test calls AssertReadsTheRequestedBars, so every kind must give the same five bars,
 * newest first, with the missing Wednesday synthesized. Rows for another pair, timeframe or
 * subbase, and for days just outside the range, sit among the wanted rows and must not appear.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using Xunit;
using static NORBEVAN.Tests.Harness;

namespace NORBEVAN.Tests
{
    /// <summary>
    /// Each kind of data source gives the bars of the requested subbase, pair, timeframe and dates,
    /// through MainForm as the input block asks for them; Wednesday 2020-01-08 is a hole.
    /// </summary>
    public class DataSourceTests
    {
        /// <summary>
        /// The columns are subbase, the two symbols, timeframe, year, month, day, hour, then open,
        /// high, low, close and volume. The first four rows are the wanted bars and skip day 8.
        /// </summary>
        private static readonly object[][] Rows =
        {
            new object[] { "def", "eur", "usd", "d01", 2020, 1, 6, 0, 1.10m, 1.12m, 1.09m, 1.11m, 100 },
            new object[] { "def", "eur", "usd", "d01", 2020, 1, 7, 0, 1.11m, 1.13m, 1.10m, 1.12m, 200 },
            new object[] { "def", "eur", "usd", "d01", 2020, 1, 9, 0, 1.12m, 1.14m, 1.11m, 1.13m, 300 },
            new object[] { "def", "eur", "usd", "d01", 2020, 1, 10, 0, 1.13m, 1.15m, 1.12m, 1.14m, 400 },
            // Neither of these may fill the hole, nor show outside the requested dates.
            new object[] { "def", "gbp", "usd", "d01", 2020, 1, 8, 0, 1.3m, 1.3m, 1.3m, 1.3m, 5 },
            new object[] { "def", "eur", "usd", "h01", 2020, 1, 8, 0, 1.5m, 1.5m, 1.5m, 1.5m, 5 },
            new object[] { "def", "eur", "usd", "d01", 2020, 1, 3, 0, 1.0m, 1.0m, 1.0m, 1.0m, 5 },
            new object[] { "def", "eur", "usd", "d01", 2020, 1, 13, 0, 1.2m, 1.2m, 1.2m, 1.2m, 5 },
        };

        /// <summary>
        /// This is day 8 under subbase xyz, and it must not fill the hole of subbase def. The
        /// header-row CSV layout has no subbase column, so that test leaves this row out.
        /// </summary>
        private static readonly object[] OtherSubbase = { "xyz", "eur", "usd", "d01", 2020, 1, 8, 0, 1.4m, 1.4m, 1.4m, 1.4m, 5 };

        /// <summary>
        /// Five days with one of them missing still give five bars. Index 0 is the newest (day 10,
        /// open 1.13) and index 4 the oldest (day 6, open 1.10).
        /// </summary>
        private static void AssertReadsTheRequestedBars(DsType type, string ss)
        {
            var reader = Main.GetOhlcviReader(AddDatasource(type, ss), "def", "eur", "usd", "d01", false,
                new DateTime(2020, 1, 6, 0, 0, 0, DateTimeKind.Utc), new DateTime(2020, 1, 10, 0, 0, 0, DateTimeKind.Utc));
            reader.InitiateExecution();

            Assert.True(reader.IsReady);
            Assert.Equal(5, reader.Ixr.Length);
            var friday = reader[0];
            Assert.Equal(new DateTime(2020, 1, 10), friday.Dt);
            Assert.Equal(new[] { 1.13m, 1.15m, 1.12m, 1.14m }, new[] { friday.Opv, friday.Hiv, friday.Lov, friday.Clv });
            Assert.Equal(400, friday.Vlv);
            Assert.Equal(1.10m, reader[4].Opv);
            // Wednesday is synthesized from Tuesday's close.
            var wednesday = reader[2];
            Assert.True(wednesday.Iss);
            Assert.Equal(new DateTime(2020, 1, 8), wednesday.Dt);
            // Tuesday, at index 3, closed at 1.12, so all four prices are 1.12 and the volume is
            // 0; Iss marks the bar as made up.
            Assert.Equal(new[] { 1.12m, 1.12m, 1.12m, 1.12m }, new[] { wednesday.Opv, wednesday.Hiv, wednesday.Lov, wednesday.Clv });
            Assert.Equal(0, wednesday.Vlv);
        }

        /// <summary>
        /// Creates a temporary SQLite file and runs the cdls.sql script found beside the test
        /// assembly to make the table. It inserts every row plus the other-subbase row and returns
        /// the path, which callers prefix with Data Source=.
        /// </summary>
        private static string Database()
        {
            var file = TempFile(".db");
            using (var connection = new SQLiteConnection("Data Source=" + file))
            {
                connection.Open();
                using (var create = new SQLiteCommand(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Harness).Assembly.Location), "cdls.sql")), connection))
                    create.ExecuteNonQuery();
                foreach (var row in Rows.Concat(new[] { OtherSubbase }))
                    using (var insert = new SQLiteCommand("insert into cdls values (@bs, @nsym, @dsym, @tfr, @year, @month, @day, @hour, 0, 0, @opv, @hiv, @lov, @clv, @vlv)", connection))
                    {
                        // Thirteen names match the thirteen row values. The two columns after hour
                        // get literal zeros, and the CSV rows below carry the same zeros.
                        var names = new[] { "@bs", "@nsym", "@dsym", "@tfr", "@year", "@month", "@day", "@hour", "@opv", "@hiv", "@lov", "@clv", "@vlv" };
                        for (var i = 0; i < names.Length; i++)
                            insert.Parameters.AddWithValue(names[i], row[i]);
                        insert.ExecuteNonQuery();
                    }
            }
            return file;
        }

        [Fact]
        public void NorbevanCsv() => OnUiThread(() =>
        {
            var file = TempFile(".csv");
            // One comma line per row in column order, with the two zero fields after the hour, the
            // same layout as the table.
            File.WriteAllLines(file, Rows.Concat(new[] { OtherSubbase }).Select(r => string.Format("{0},{1},{2},{3},{4},{5},{6},{7},0,0,{8},{9},{10},{11},{12}", r)));
            AssertReadsTheRequestedBars(DsType.NorbevanCsv, file);
        });

        [Fact]
        public void MetaStockCsv() => OnUiThread(() =>
        {
            var file = TempFile(".csv");
            // This layout names timeframes by period code: d01 as D and h01 as 60.
            var period = new System.Collections.Generic.Dictionary<string, string> { { "d01", "D" }, { "h01", "60" } };
            // After the header, the ticker is the two symbols uppercased and joined, the date is
            // yyyyMMdd, and the time is the hour followed by 0000, so hour 0 reads 000000.
            File.WriteAllLines(file, new[] { "<TICKER>,<PER>,<DTYYYYMMDD>,<TIME>,<OPEN>,<HIGH>,<LOW>,<CLOSE>,<VOL>" }.Concat(
                Rows.Select(r => string.Format("{0}{1},{2},{3:0000}{4:00}{5:00},{6:00}0000,{7},{8},{9},{10},{11}",
                    ((string)r[1]).ToUpper(), ((string)r[2]).ToUpper(), period[(string)r[3]], r[4], r[5], r[6], r[7], r[8], r[9], r[10], r[11], r[12]))));
            AssertReadsTheRequestedBars(DsType.MetaStockCsv, file);
        });

        [Fact]
        public void SqLiteCdlsTable() => OnUiThread(() =>
        {
            // This kind takes a connection string rather than a bare path.
            AssertReadsTheRequestedBars(DsType.NorbevanSqLite, "Data Source=" + Database());

            // A file that is no database fails the read, and the reader says so.
            var notADatabase = TempFile(".db");
            File.WriteAllText(notADatabase, "no database");
            var reader = Main.GetOhlcviReader(AddDatasource(DsType.NorbevanSqLite, "Data Source=" + notADatabase), "def", "eur", "usd", "d01");
            Assert.ThrowsAny<Exception>(() => reader.InitiateExecution());
            Assert.True(reader.IsFailed);
        });

        /// <summary>
        /// A SQLite file is passed here as well, since the SqlClient classes in this build open
        /// their connection string with SQLiteConnection.
        /// </summary>
        [Fact]
        public void MsSqlCdlsTableThroughItsStandIn() => OnUiThread(() =>
            AssertReadsTheRequestedBars(DsType.NorbevanMsSql, "Data Source=" + Database()));
    }
}
