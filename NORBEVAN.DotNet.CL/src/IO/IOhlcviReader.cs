using System; // DateTime.
using NORBEVAN.DotNet.CL.Utilities.Time; // Indexer.

namespace NORBEVAN.DotNet.CL.IO
{
  /// <summary> Represents an objects that costruct a reader for <see cref="Ohlcv"/> data files. </summary>
  public interface IOhlcviReader
  {
    /// <summary> Returns the server name from which data are obtained. </summary>
    string Ss { get; }
    /// <summary> Returns the broker name from which data are obtained. </summary>
    string Bs { get; }
    /// <summary>
    /// Unlike FDt and LDt, this property has no documented null result for an empty data file, so
    /// callers should not treat a missing value here as a sign that the file holds no records.
    /// </summary>
    string NSym { get; }
    /// <summary> Returns the dot names for a Broker/Server data directory. </summary>
    string DSym { get; }
    /// <summary> Returns the <see cref="TFrame"/> name from a <see cref="Ohlcv"/> file. </summary>
    string Tfr { get; }
    /// <summary> Gets the datatime of the first <see cref="Ohlcv"/> record in a data file. Returns NULL if data file is empty. </summary>
    DateTime? FDt { get; }
    /// <summary> Gets the datetime of the last <see cref="Ohlcv"/> record in a data file, Returns NULL if file is empty. </summary>
    DateTime? LDt { get; }
    /// <summary> Gets broker/server/symbol/timeframe data file reader indexer. </summary>
    Indexer Ixr { get; }
    /// <summary> Loads <see cref="Ohlcv"/> data from the underlying data file. Open for reading and then close file. </summary>
    void InitiateExecution();
    /// <summary> Returns TRUE is a reader is ready a <see cref="Ohlcv"/> without a problem, otherwise FALSE. </summary>
    bool IsReady { get; }
    /// <summary> Returns TRUE if loaded <see cref="Ohlcv"/> file creates problems, otherwise FALSE. </summary>
    bool IsFailed { get; }
    /// <summary> Gets a copy of specified index <see cref="CandleRecord"/> candle record. </summary>
    CandleRecord this[int index] { get; }
  }
}
