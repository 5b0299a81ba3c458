/*
 * Lets a caller get an IOhlcviReader; every filter argument is optional, including a date range
 * and weekend inclusion.
 */
using System;
using NORBEVAN.DotNet.CL.IO;

namespace NORBEVAN.DotNet.CL.Blocks.Common {
  public interface IOhlcviReaderProvider {
    IOhlcviReader GetOhlcviReader(string ss = null, string bs = null, string nSym = null, string dSym = null, string tfr = null, bool includeWeekends = false, DateTime? fDt = null, DateTime? lDt = null);
  }
}
