using System;
using System.Collections.Generic;
using System.Linq;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Utilities.Time {
  /// <summary>
  /// Maps every bar date between two boundary dates to an index, where index 0 is the last (newest)
  /// date and indices grow into the past.
  /// </summary>
  public class Indexer {
    public Indexer(DateTime fDt, DateTime lDt, string tfr, bool includeWeekends = false) {
      if (!Util.IsCorrectTfrName(tfr))
        throw new InvalidOrUnknownTimeframeDesignation("Error subject data: " + (tfr ?? "null"));

      if (!fDt.IsValidDtForTfr(tfr))
        throw new NonCompliantDtException(fDt.ToShortIsoDtStr());

      if (!lDt.IsValidDtForTfr(tfr))
        throw new NonCompliantDtException(lDt.ToShortIsoDtStr());

      _includeWeekends = includeWeekends;
      Tfr = tfr;

      _dtToIntDictionary = new SortedDictionary<DateTime, int>();
      _intToDtDictionary = new SortedDictionary<int, DateTime>();

      // Walks forward by one period from fDt; unless includeWeekends is set, non-working dates are
      // stepped over and never listed.
      _dts = fDt.To(lDt, tfr, _includeWeekends);
      // Reversal makes index 0 the newest bar, so the loops below number bars backwards in time.
      _reversedDts = _dts.ToArray().Reverse().ToList();

      for (var i = 0; i < _reversedDts.Count; i++)
        _dtToIntDictionary[_reversedDts[i]] = i;

      for (var i = 0; i < _reversedDts.Count; i++)
        _intToDtDictionary[i] = _reversedDts[i];
    }

    public string Tfr { get; private set; }

    /// <summary>
    /// Both scan a fresh copy of the dates on every call; with no dates Min and Max throw.
    /// </summary>
    public DateTime FDt => Dts.Min();
    public DateTime LDt => Dts.Max();

    public int[] Indices => _intToDtDictionary.Keys.ToArray();
    /// <summary>
    /// Throws KeyNotFoundException for a date that is not one of the bar dates.
    /// </summary>
    public int IndexFromDt(DateTime dt) => _dtToIntDictionary[dt];

    /// <summary>
    /// Indices above the largest stored one are extrapolated by stepping back one period at a
    /// time from that index's date (the oldest bar). Negative indices throw.
    /// </summary>
    public DateTime DtFromIndex(int index) {
      if (_intToDtDictionary.ContainsKey(index))
        return _intToDtDictionary[index];

      var maxIndex = _intToDtDictionary.Keys.Max();

      if (index > maxIndex) {
        var runningIndex = maxIndex;
        var runningDt = _intToDtDictionary[runningIndex];

        // Example: max index 9 and index 12 step the date at index 9 three periods back. Unless
        // weekends are included, a step that lands on a weekend goes on back to a working date.
        for (; runningIndex < index; runningIndex++)
          do
            runningDt = Tfr == "n01" ? runningDt.AddMonths(-1) : Tfr == "y01" ? runningDt.AddYears(-1) : runningDt - Tfr.AsTfrStrToTimeSpan();
          while (!_includeWeekends && !runningDt.IsWorkDt() && Tfr != "n01" && Tfr != "y01");

        return runningDt;
      }

      throw new IndexOutOfRangeException();
    }

    public int Length => _dts.Count;

    public DateTime[] Dts => _dts.ToArray();
    public DateTime[] ReversedDts => _reversedDts.ToArray();

    public bool Contains(int i) => _intToDtDictionary.ContainsKey(i);
    public bool Contains(DateTime dt) => _dts.Contains(dt);
    /// <summary>
    /// A null date counts as not contained instead of throwing.
    /// </summary>
    public bool Contains(DateTime? dt) => dt != null && _dts.Contains((DateTime)dt);

    private readonly List<DateTime> _dts;
    private readonly List<DateTime> _reversedDts;
    private readonly SortedDictionary<DateTime, int> _dtToIntDictionary;
    private readonly SortedDictionary<int, DateTime> _intToDtDictionary;
    private readonly bool _includeWeekends;
  }
}
