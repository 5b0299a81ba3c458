/*
 * Identifies data source kinds: two databases and three CSV layouts.
 */
namespace NORBEVAN.DotNet.CL.Blocks.Common {
  public enum DsType {
    NorbevanMsSql,
    NorbevanSqLite,
    NorbevanCsv,
    MetaStockCsv,
    MetaTraderCsv,
  };
}
