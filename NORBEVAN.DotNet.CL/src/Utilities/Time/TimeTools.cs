/*
 * Extension methods that convert, validate and step timestamps by timeframe names such as m05,
 * h01, d01, n01 or y01. IsValidDtForTfr decides whether a timestamp sits on a timeframe boundary,
 * and Add, To and AsTfrStrToDateTimeListWithin reject misaligned starting dates before stepping
 * one period at a time. Weekend skipping follows the working week defined by IsWorkDt, and the
 * Tuesday-to-Thursday filter follows IsMwDt. Indexer builds its date list through To and
 * extrapolates past it with AsTfrStrToTimeSpan, so changing these rules moves its indices. Parsing
 * and formatting helpers cover the short and long ISO-style templates and a split date/time string
 * pair.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Utilities.Time {
  /// <summary>
  /// Toolbox for DateTimes and TimeStrings manipulations
  /// </summary>
  public static class TimeTools {
    /// <summary>
    /// The quoted t is a literal separator between date and time, so text reads like
    /// yyyy-MM-ddtHH:mm; the K in the other two templates appends the zone of the value's Kind.
    /// </summary>
    public const string ShortIsoDtTpl = "yyyy-MM-dd't'HH:mm";
    public const string ShortIsoDtWithTzTpl = "yyyy-MM-dd't'HH:mmK";
    public const string LongIsoDtTpl = "yyyy-MM-dd't'HH:mm:ss.fffK";

    /// <summary>
    /// The working week runs from Sunday 22:00 through Friday 21:59, judged by hour only: Friday
    /// 21:59 counts, Friday 22:00 does not, Sunday 21:59 does not and Sunday 22:00 does; Saturday
    /// never counts.
    /// </summary>
    public static bool IsWorkDt(this DateTime dt) {
      switch (dt.DayOfWeek) {
        case DayOfWeek.Monday:
        case DayOfWeek.Tuesday:
        case DayOfWeek.Wednesday:
        case DayOfWeek.Thursday: {
          return true;
        }
        case DayOfWeek.Friday: return dt.Hour < 22;
        case DayOfWeek.Sunday: return dt.Hour > 21;
        default: return false;
      }
    }

    /// <summary>
    /// True only for Tuesday, Wednesday and Thursday, at any hour of the day.
    /// </summary>
    public static bool IsMwDt(this DateTime dt) {
      switch (dt.DayOfWeek) {
        case DayOfWeek.Tuesday:
        case DayOfWeek.Wednesday:
        case DayOfWeek.Thursday: return true;
        default: return false;
      }
    }

    /// <summary>
    /// Maps a bar length in minutes, or a letter code, to a timeframe name, for example 240 to h04
    /// and mn to n01. Matching is exact, so surrounding spaces or upper-case letters such as D fall
    /// through to the exception.
    /// </summary>
    public static string AsMstCsvTfrStrToTfrName(this string s) {
      if (string.IsNullOrWhiteSpace(s))
        throw new NullOrEmpryStringException();

      switch (s) {
        case "1": return "m01";
        case "2": return "m02";
        case "3": return "m03";
        case "5": return "m05";
        case "10": return "m10";
        case "15": return "m15";
        case "20": return "m20";
        case "30": return "m30";
        case "60": return "h01";
        case "120": return "h02";
        case "180": return "h03";
        case "240": return "h04";
        case "360": return "h06";
        case "480": return "h08";
        case "720": return "h12";
        case "d": return "d01";
        case "w": return "w01";
        case "mn": return "n01";
        case "y": return "y01";
        case "q": return "q01";
        default: throw new InvalidOrUnknownTimeframeDesignation(s);
      }
    }


    /// <summary>
    /// Only fixed-length timeframes have a span; month, quarter and year throw, which is why
    /// Indexer.DtFromIndex steps n01 and y01 with AddMonths and AddYears instead of subtracting a
    /// span.
    /// </summary>
    public static TimeSpan AsTfrStrToTimeSpan(this string tfr) {
      if (!Util.IsCorrectTfrName(tfr))
        throw new InvalidOrUnknownTimeframeDesignation("Error subject data: " + (tfr ?? "null"));

      switch (tfr) {
        case "m01": return new TimeSpan(0, 1, 0);
        case "m02": return new TimeSpan(0, 2, 0);
        case "m03": return new TimeSpan(0, 3, 0);
        case "m05": return new TimeSpan(0, 5, 0);
        case "m10": return new TimeSpan(0, 10, 0);
        case "m15": return new TimeSpan(0, 15, 0);
        case "m20": return new TimeSpan(0, 20, 0);
        case "m30": return new TimeSpan(0, 30, 0);
        case "h01": return new TimeSpan(1, 0, 0);
        case "h02": return new TimeSpan(2, 0, 0);
        case "h03": return new TimeSpan(3, 0, 0);
        case "h04": return new TimeSpan(4, 0, 0);
        case "h06": return new TimeSpan(6, 0, 0);
        case "h08": return new TimeSpan(8, 0, 0);
        case "h12": return new TimeSpan(12, 0, 0);
        case "d01": return new TimeSpan(1, 0, 0, 0);
        case "w01": return new TimeSpan(7, 0, 0, 0);

        case "n01": throw new SupportNotImplementedException(tfr);
        case "q01": throw new SupportNotImplementedException(tfr);
        case "y01": throw new SupportNotImplementedException(tfr);

        default: throw new InvalidOrUnknownTimeframeDesignation(tfr);
      }
    }

    /// <summary>
    /// Scales the tick count, so 15 minutes times 4 gives one hour; a factor of zero gives
    /// TimeSpan.Zero and a negative factor throws.
    /// </summary>
    public static TimeSpan Times(this TimeSpan ts, int n) {
      if (n < 0)
        throw new NegativeNumberException(n.ToString());

      return TimeSpan.FromTicks(ts.Ticks * n);
    }

    [Obsolete("Timeframe/weekendless-unsafe", true)]
    public static DateTime Add(this DateTime dt, TimeSpan ts, int times = 1, bool skipWeekends = false, bool mwDtsOnly = false) {
      if (skipWeekends && !dt.IsWorkDt())
        throw new WeekendDtException();

      if (times == 0 || ts.Ticks == 0)
        return dt;

      var tsxSign = Times(ts, Math.Abs(times));

      var result = times > 0 ? dt + tsxSign : dt - tsxSign;

      if (skipWeekends)
        while (!result.IsWorkDt())
          result = times > 0 ? result + ts : result - ts;

      if (mwDtsOnly)
        while (!result.IsMwDt())
          result = times > 0 ? result + ts : result - ts;

      return result;
    }

    /// <summary>
    /// Steps dt forward by times periods, and with mwDtsOnly on to the next Tuesday to Thursday.
    /// Zero or negative times returns dt unchanged, since the loops only run while i is below
    /// times.
    /// </summary>
    public static DateTime Add(this DateTime dt, string tfr, int times = 1, bool skipWeekends = false, bool mwDtsOnly = false) {
      if (!Util.IsCorrectTfrName(tfr))
        throw new InvalidOrUnknownTimeframeDesignation("Error subject data: " + (tfr ?? "null"));

      // Alignment is checked before the zero-times shortcut, so a misaligned dt throws even when
      // no step is taken; for example 10:07 fails for m05 because 7 is not a multiple of 5.
      if (!dt.IsValidDtForTfr(tfr))
        throw new NonCompliantDtException("Error subject data: " + dt.ToLongIsoDtStr());

      if (times == 0)
        return dt;

      var result = dt;

      // Each frame is stepped one unit per iteration rather than by a single multiplied span, so
      // every intermediate landing can be checked against the working week.
      switch (tfr) {
        case "m01":
          for (var i = 0; i < times; i++) {
            result = result.AddMinutes(1);
            // With skipWeekends a step that lands outside the working week is not counted, so
            // stepping goes on; for example one h01 step from Friday 21:00 passes every weekend
            // hour and stops at Sunday 22:00. Without skipWeekends the non-working result is kept.
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "m02":
          for (var i = 0; i < times; i++) {
            result = result.AddMinutes(2);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "m03":
          for (var i = 0; i < times; i++) {
            result = result.AddMinutes(3);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "m05":
          for (var i = 0; i < times; i++) {
            result = result.AddMinutes(5);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "m10":
          for (var i = 0; i < times; i++) {
            result = result.AddMinutes(10);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "m15":
          for (var i = 0; i < times; i++) {
            result = result.AddMinutes(15);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "m20":
          for (var i = 0; i < times; i++) {
            result = result.AddMinutes(20);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "m30":
          for (var i = 0; i < times; i++) {
            result = result.AddMinutes(30);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "h01":
          for (var i = 0; i < times; i++) {
            result = result.AddHours(1);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "h02":
          for (var i = 0; i < times; i++) {
            result = result.AddHours(2);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "h03":
          for (var i = 0; i < times; i++) {
            result = result.AddHours(3);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "h04":
          for (var i = 0; i < times; i++) {
            result = result.AddHours(4);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "h06":
          for (var i = 0; i < times; i++) {
            result = result.AddHours(6);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "h08":
          for (var i = 0; i < times; i++) {
            result = result.AddHours(8);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "h12":
          for (var i = 0; i < times; i++) {
            result = result.AddHours(12);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "d01":
          for (var i = 0; i < times; i++) {
            // Day steps land at midnight, and Sunday only counts from 22:00, so with skipWeekends
            // one step from Friday midnight passes Saturday and Sunday midnight and reaches Monday
            // midnight.
            result = result.AddDays(1);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "w01":
          for (var i = 0; i < times; i++) {
            result = result.AddDays(7);
            if (!result.IsWorkDt())
              if (skipWeekends) i--;
          }
          break;

        case "n01":
          // A month, quarter or year always holds working days, so none is skipped for a
          // weekend first day.
          for (var i = 0; i < times; i++)
            result = result.AddMonths(1);
          break;

        case "q01":
          for (var i = 0; i < times; i++)
            result = result.AddMonths(3);
          break;

        case "y01":
          for (var i = 0; i < times; i++)
            result = result.AddYears(1);
          break;

        default: throw new UnexpectedStateExpection();
      }

      // Further single steps are taken until a Tuesday, Wednesday or Thursday is reached.
      if (mwDtsOnly)
        while (!result.IsMwDt())
          result = result.Add(tfr, 1, skipWeekends);

      return result;
    }

    /// <summary>
    /// A null date comes back as null without tfr being checked; otherwise the call goes to the
    /// non-nullable overload.
    /// </summary>
    public static DateTime? Add(this DateTime? dt, string tfr, int times = 1, bool skipWeekends = false, bool mwDtsOnly = false) => dt == null ? (DateTime?)null : dt.Value.Add(tfr, times, skipWeekends, mwDtsOnly);

    /// <summary>
    /// Builds the list by stepping one plain period at a time from fDt up to lDt inclusive, then
    /// filters it: skipWeekends keeps only working-week times, and mwDtsOnly, which needs
    /// skipWeekends, further keeps Tuesday to Thursday.
    /// </summary>
    public static List<DateTime> AsTfrStrToDateTimeListWithin(this string tfr, DateTime fDt, DateTime lDt, bool skipWeekends = false, bool mwDtsOnly = false) {
      if (mwDtsOnly && !skipWeekends)
        throw new ParadoxConditionInArgumentsException();

      if (fDt > lDt) throw new IncorrectParametersRelationException($"fDt = {fDt.ToLongIsoDtStr()} > lDt = {lDt.ToLongIsoDtStr()}");

      var result = new List<DateTime>();

      // Each visited date is validated here before the step, so a misaligned fDt throws with the
      // timeframe name in the message.
      for (var dt = fDt; dt <= lDt; dt = Add(dt, tfr)) {
        if (!dt.IsValidDtForTfr(tfr))
          throw new NonCompliantDtException(tfr + "," + dt.ToLongIsoDtStr());

        result.Add(dt);
      }

      // Example: for d01 from a Friday midnight to the following Monday midnight the loop yields
      // four dates, and this filter keeps Friday and Monday because Sunday midnight is before
      // 22:00.
      if (skipWeekends)
        result = result.Where(dt => IsWorkDt(dt)).OrderBy(dt => dt).ToList();

      if (mwDtsOnly)
        result = result.Where(dt => IsMwDt(dt)).OrderBy(dt => dt).ToList();

      return result;
    }

    /// <summary>
    /// Lower-casing only changes the zone letter, so a UTC value written with showZone ends in z
    /// instead of Z.
    /// </summary>
    public static string ToShortIsoDtStr(this DateTime dt, bool showZone = false) => dt.ToString(showZone ? ShortIsoDtWithTzTpl : ShortIsoDtTpl).ToLower();

    public static string ToLongIsoDtStr(this DateTime dt) => dt.ToString(LongIsoDtTpl).ToLower();

    /// <summary>
    /// An empty or blank tfr accepts every date. Otherwise minute frames need zero seconds and
    /// milliseconds with the minute a multiple of the frame, hour frames also need minute zero with
    /// the hour a multiple, and d01 needs midnight; for example 14:30 fits m15 and m30 but not h01,
    /// and 16:00 fits h04 and h08 but not h03, h06 or h12.
    /// </summary>
    public static bool IsValidDtForTfr(this DateTime dt, string tfr) {
      if (string.IsNullOrWhiteSpace(tfr))
        return true;

      if (!Util.IsCorrectTfrName(tfr))
        throw new InvalidOrUnknownTimeframeDesignation("Error subject data: " + (tfr ?? "null"));

      switch (tfr) {
        case "m01":
          if (dt.Millisecond == 0 && dt.Second == 0)
            return true;
          break;

        case "m02":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute % 2 == 0)
            return true;
          break;

        case "m03":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute % 3 == 0)
            return true;
          break;

        case "m05":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute % 5 == 0)
            return true;
          break;

        case "m10":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute % 10 == 0)
            return true;
          break;

        case "m15":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute % 15 == 0)
            return true;
          break;

        case "m20":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute % 20 == 0)
            return true;
          break;

        case "m30":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute % 30 == 0)
            return true;
          break;

        case "h01":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute == 0)
            return true;
          break;

        case "h02":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute == 0 && dt.Hour % 2 == 0)
            return true;
          break;

        case "h03":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute == 0 && dt.Hour % 3 == 0)
            return true;
          break;

        case "h04":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute == 0 && dt.Hour % 4 == 0)
            return true;
          break;

        case "h06":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute == 0 && dt.Hour % 6 == 0)
            return true;
          break;

        case "h08":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute == 0 && dt.Hour % 8 == 0)
            return true;
          break;

        case "h12":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute == 0 && dt.Hour % 12 == 0)
            return true;
          break;

        case "d01":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute == 0 && dt.Hour == 0)
            return true;
          break;

        // w01 and q01 have no alignment rule and throw, so Add, To and the Indexer constructor,
        // which all validate first, throw for them too.
        case "w01": throw new SupportNotImplementedException(tfr);

        // n01 needs day 1 with zero minutes, seconds and milliseconds; y01 additionally needs
        // January.
        case "n01":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute == 0 && dt.Day == 1)
            return true;
          break;

        case "q01": throw new SupportNotImplementedException(tfr);

        case "y01":
          if (dt.Millisecond == 0 && dt.Second == 0 && dt.Minute == 0 && dt.Day == 1 && dt.Month == 1)
            return true;
          break;

        default: throw new InvalidOrUnknownTimeframeDesignation(tfr);
      }

      return false;
    }

    /// <summary>
    /// Moves to the midnight that starts the next calendar day and keeps the Kind; 23:30 becomes
    /// 00:00 of the following day, and midnight itself also moves a full day ahead.
    /// </summary>
    public static DateTime ToNextDayZero(this DateTime dt) {
      var nextDay = dt.Date.AddDays(1);
      return new DateTime(nextDay.Year, nextDay.Month, nextDay.Day, 0, 0, 0, 0, dt.Kind);
    }

    /// <summary>
    /// Drops the time of day but keeps the date and the Kind.
    /// </summary>
    public static DateTime ToThisDayZero(this DateTime dt) => new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0, 0, dt.Kind);

    public static DateTime AsShortIsoStrToDt(this string s, DateTimeKind? dateTimeKind = null) {
      if (string.IsNullOrWhiteSpace(s))
        throw new NullOrEmpryStringException();

      // Lower-casing lets an upper-case T separator match the template's literal t.
      var ss = s.Trim().ToLower();

      // The template is 18 characters including its two quote marks, so formatted text is 16
      // characters long, and the limit of 17 allows one trailing character such as a zone letter.
      // Only the first 16 characters are parsed, so that character is ignored; trimmed text
      // shorter than 16 characters makes Substring throw ArgumentOutOfRangeException.
      if (s.Length > ShortIsoDtTpl.Length - 2 + 1)
        throw new FormatException("Error subject data: " + s);

      var s2 = ss.Substring(0, ShortIsoDtTpl.Length - 2);

      var dt = DateTime.ParseExact(s2, ShortIsoDtTpl, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
      // The result always has zero seconds and milliseconds and the given Kind, or Utc when none
      // is passed.
      var kind = dateTimeKind ?? DateTimeKind.Utc;

      return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0, 0, kind);
    }

    /// <summary>
    /// Numbers days from Sunday 0 to Saturday 6, in the same order as DayOfWeek.
    /// </summary>
    public static int Dow(this DateTime dt) {
      switch (dt.DayOfWeek) {
        case DayOfWeek.Sunday: return 0;
        case DayOfWeek.Monday: return 1;
        case DayOfWeek.Tuesday: return 2;
        case DayOfWeek.Wednesday: return 3;
        case DayOfWeek.Thursday: return 4;
        case DayOfWeek.Friday: return 5;
        case DayOfWeek.Saturday: return 6;
        default: throw new UnexpectedStateExpection();
      }
    }

    /// <summary>
    /// Lists aligned dates from fDt up to lDt inclusive by stepping with Add; unless weekends are
    /// included, each step skips times outside IsWorkDt. fDt itself is always listed, even on a
    /// weekend, and lDt need not be aligned: the list ends at the last step that is not after lDt.
    /// </summary>
    public static List<DateTime> To(this DateTime fDt, DateTime lDt, string tfr, bool includeWeekends = false) {
      if (!Util.IsCorrectTfrName(tfr))
        throw new InvalidOrUnknownTimeframeDesignation("Error subject data: " + (tfr ?? "null"));

      if (!fDt.IsValidDtForTfr(tfr))
        throw new NonCompliantDtException("Error subject data: " + fDt.ToLongIsoDtStr());

      if (fDt > lDt) throw new IncorrectParametersRelationException($"fDt = {fDt.ToLongIsoDtStr()} > lDt = {lDt.ToLongIsoDtStr()}");

      var ret = new List<DateTime>();

      // Example: for h01 from Friday 20:00 to Sunday 23:00 without weekends the list is Friday
      // 20:00 and 21:00, then Sunday 22:00 and 23:00. Indexer reverses this list, so its index 0
      // is the newest date.
      for (var dt = fDt; dt <= lDt; dt = dt.Add(tfr, 1, skipWeekends: !includeWeekends))
        ret.Add(dt);

      return ret;
    }

    /// <summary>
    /// A null reference means no bound, so the check passes; the nullable overload also passes when
    /// dt itself is null.
    /// </summary>
    public static bool IsNotLater(this DateTime dt, DateTime? reference) => reference == null || dt <= reference;
    public static bool IsNotLater(this DateTime? dt, DateTime? reference) => dt == null || reference == null || dt <= reference;

    /// <summary>
    /// Same null rule as IsNotLater: a missing date or a missing bound never fails the check.
    /// </summary>
    public static bool IsNotEarlier(this DateTime dt, DateTime? reference) => reference == null || dt >= reference;
    public static bool IsNotEarlier(this DateTime? dt, DateTime? reference) => dt == null || reference == null || dt >= reference;

    /// <summary>
    /// Reads a two-part timestamp: the first string holds eight digits for year, month and day at
    /// positions 0-3, 4-5 and 6-7, and the second holds six digits for hour, minute and second. A
    /// wrong count, length or non-numeric part returns null. Digits that form no real date, such as
    /// month 13, make the DateTime constructor throw.
    /// </summary>
    public static DateTime? AsMsDtStringArrayToDt(this string[] ss) {
      if (ss == null || ss.Length != 2) return null;

      if (string.IsNullOrWhiteSpace(ss[0]) || string.IsNullOrWhiteSpace(ss[1]) || ss[0].Length != 8 || ss[1].Length != 6)
        return null;

      if (!int.TryParse(ss[0], out var _))
        return null;

      if (!int.TryParse(ss[1], out var _))
        return null;

      var y = int.Parse(ss[0].Substring(0, 4));
      var m = int.Parse(ss[0].Substring(4, 2));
      var d = int.Parse(ss[0].Substring(6, 2));

      var hh = int.Parse(ss[1].Substring(0, 2));
      var mm = int.Parse(ss[1].Substring(2, 2));
      var ss2 = int.Parse(ss[1].Substring(4, 2));

      // The result is UTC with zero milliseconds.
      return new DateTime(y, m, d, hh, mm, ss2, 0, DateTimeKind.Utc);
    }
  }
}
