/*
 * Static helpers, mostly extension methods, for candle data and block documents. The OHLC
 * overloads check that prices are ordered correctly. The OHLCV overloads add volume rules, and
 * when given a DateTime they require positive or zero volume according to TimeTools.IsWorkDt. The
 * name checks consult GlobalsRepository's lists. Two parsers turn comma-separated lines into
 * CandleRecord objects and return null on bad input, and SynthesizeNext builds a flat follow-on
 * candle. XML helpers read parameter and input nodes into index-addressed arrays, and
 * ToInputsArray resolves input block ids to IBlock references.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Collections;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.IO;
using NORBEVAN.DotNet.CL.Sys;
using NORBEVAN.DotNet.CL.Utilities.Time;

namespace NORBEVAN.DotNet.CL.Utilities.Misc {
public static class Util {

    #region OHLC & OHLCV

    /// <summary>
    /// High must be at least open, low and close, and low at most open and close. Any NaN argument
    /// makes a comparison false, so the result is false. Example: (1.2, 1.5, 1.1, 1.3) passes; a
    /// high of 1.1 fails against open 1.2.
    /// </summary>
    public static bool IsCorrectOhlcRelation(double opv, double hiv, double lov, double clv) {
        return
            hiv >= opv &&
            hiv >= lov &&
            hiv >= clv &&
            lov <= opv &&
            lov <= clv;
    }


    public static bool IsCorrectOhlcRelation(decimal opv, decimal hiv, decimal lov, decimal clv) {
        return
            hiv >= opv &&
            hiv >= lov &&
            hiv >= clv &&
            lov <= opv &&
            lov <= clv;
    }


    /// <summary>
    /// Adds only that volume is not negative, so zero volume passes here.
    /// </summary>
    public static bool IsCorrectOhlcvRelation(double opv, double hiv, double lov, double clv, int vlv) {
        return
            Util.IsCorrectOhlcRelation(opv, hiv, lov, clv) &&
            vlv >= 0;
    }


    public static bool IsCorrectOhlcvRelation(decimal opv, decimal hiv, decimal lov, decimal clv, int vlv) {
        return
            Util.IsCorrectOhlcRelation(opv, hiv, lov, clv) &&
            vlv >= 0;
    }


    /// <summary>
    /// On a datetime that TimeTools.IsWorkDt accepts, volume must be strictly positive; on any
    /// other datetime it must be exactly zero. Example: valid prices with volume 0 on a work
    /// datetime give false.
    /// </summary>
    public static bool IsCorrectOhlcvRelation(double opv, double hiv, double lov, double clv, int vlv, DateTime dt) {
        if (Util.IsCorrectOhlcvRelation(opv, hiv, lov, clv, vlv)) {
            return TimeTools.IsWorkDt(dt) ? vlv > 0 : vlv == 0;
        }
        return false;
    }


    /// <summary>
    /// Reads Item1 to Item5 as open, high, low, close and volume.
    /// </summary>
    public static bool IsCorrectOhlcvTuple(this Tuple<double, double, double, double, int> ohlcv) {
        return Util.IsCorrectOhlcvRelation(ohlcv.Item1, ohlcv.Item2, ohlcv.Item3, ohlcv.Item4, ohlcv.Item5);
    }


    public static bool IsCorrectOhlcvTuple(this Tuple<double, double, double, double, int> ohlcv, DateTime dt) {
        // Applies the same work-datetime volume rule as the six-argument IsCorrectOhlcvRelation.
        return ohlcv.IsCorrectOhlcvTuple() ? TimeTools.IsWorkDt(dt) ? ohlcv.Item5 > 0 : ohlcv.Item5 == 0 : false;
    }

    #endregion OHLC & OHLCV


    #region Smart IsCorrect...

    /// <summary>
    /// Null, blank and non-three-character strings fail first. By default the string must also be
    /// in KnownTfrs with exact case, so "h01" passes and "H01" fails.
    /// </summary>
    public static bool IsCorrectTfrName(this string s, bool testAgainstDictionary = true) {
        if (string.IsNullOrWhiteSpace(s))
            return false;

        if (s.Length != 3)
            return false;

        return testAgainstDictionary ? GlobalsRepository.GetInstance().KnownTfrs.Contains(s) : true;
    }


    /// <summary>
    /// Unlike IsCorrectTfrName, the list lookup is off by default, so any three-character non-blank
    /// string such as "abc" passes.
    /// </summary>
    public static bool IsKnownSymName(this string s, bool testAgainstDictionary = false) {
        if (string.IsNullOrWhiteSpace(s))
            return false;

        if (s.Length != 3)
            return false;

        return testAgainstDictionary ? GlobalsRepository.GetInstance().KnownSyms.Contains(s) : true;
    }

    #endregion Smart IsCorrect...


    #region Object helpers

    /// <summary>
    /// Builds a new list from each item's own Clone; how deep the copy goes depends on that Clone,
    /// and a null item throws.
    /// </summary>
    public static IList<T> Clone<T>(this IList<T> listToClone) where T: ICloneable {
        return listToClone.Select(item => (T)item.Clone()).ToList();
    }


    /// <summary>
    /// Every slot receives the same value, so for a reference type T all slots point to one object;
    /// a count of zero or less gives an empty array.
    /// </summary>
    public static T[] AsDefaultValueToArray<T>(T defaultValue, int numberOfMemberArrays) {
        var result = new List<T>();

        for (int i = 0; i < numberOfMemberArrays; i++) {
            result.Add(defaultValue);
        }

        return result.ToArray();
    }


    /// <summary>
    /// Each inner array is a separate array, but for a reference type T all elements still share
    /// the single defaultValue object.
    /// </summary>
    public static T[][] AsDefaultValueToArrayOfArrays<T>(T defaultValue, int qtyOfMemberArrays, int lengthOfMemberArrays) {
        var result = new List<T[]>();

        for (int i = 0; i < qtyOfMemberArrays; i++) {
            var thisArray = new List<T>();

            for (int j = 0; j < lengthOfMemberArrays; j++) {
                thisArray.Add(defaultValue);
            }

            result.Add(thisArray.ToArray());
        }

        return result.ToArray();
    }


    /// <summary>
    /// With no filter or extension given, the dialog defaults to XML files and "xml". The method
    /// returns the chosen path, or null when the dialog does not end with OK.
    /// </summary>
    public static string SelectFile(bool isToSave = false, string selectedFile = null, string extension = null, string filter = null) {
        string filterFinal = string.IsNullOrWhiteSpace(filter) ? "XML files (*.xml)|*.xml|All files (*.*)|*.*" : filter;
        string extensionFinal = string.IsNullOrWhiteSpace(extension) ? "xml" : extension;
        string result;

        if (isToSave) {
            var saveFileDialog = new System.Windows.Forms.SaveFileDialog() {
                AddExtension = true,
                AutoUpgradeEnabled = true,
                CheckFileExists = false,
                CheckPathExists = true,
                DefaultExt = extensionFinal,
                FileName = selectedFile,
                ValidateNames = true,
                Filter = filterFinal,
            };
            result = saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? saveFileDialog.FileName : null;
            saveFileDialog.Dispose();
        } else {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog() {
                AddExtension = true,
                AutoUpgradeEnabled = true,
                CheckFileExists = false,
                CheckPathExists = true,
                DefaultExt = extensionFinal,
                FileName = selectedFile,
                ValidateNames = true,
                Filter = filterFinal,
            };
            result = openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? openFileDialog.FileName : null;
            openFileDialog.Dispose();
        }

        return result;
    }

    #endregion Object helpers


    #region String helpers

    /// <summary>
    /// Returns null, not an empty string, for null or blank input. Only Environment.NewLine
    /// sequences are replaced, and the loop then halves runs of spaces until none of two remain. On
    /// Windows "  a\r\n  b " becomes "  a   b ", then "a   b", then "a b"; tabs are left alone.
    /// </summary>
    public static string CleanString(this string s, bool isSingleLine = true) {
        if (string.IsNullOrWhiteSpace(s)) {
            return null;
        }

        string result = isSingleLine ? s.Replace(Environment.NewLine, " ") : s;
        result = result.Trim();

        while (result.Contains("  ")) {
            result = result.Replace("  ", " ");
        }

        return result;
    }


    /// <summary>
    /// Input passes through CleanString in single-line mode, and ToLower and ToUpper follow the
    /// current culture. Example: "  hELLO   world" gives "Hello world", and with lowerAllElse false
    /// it gives "HELLO world".
    /// </summary>
    public static string CapitlizeFirst(this string s, bool lowerAllElse = true) {
        if (string.IsNullOrWhiteSpace(s))
            return null;

        string result = CleanString(s);

        if (lowerAllElse) {
            result = result.ToLower();
        }

        return
            result.First().ToString().ToUpper() +
            string.Join("", result.Skip(1));
    }


    /// <summary>
    /// Only the exact string "I" is turned away. Any other non-blank input is capitalized and
    /// suffixed, so "sma" gives "SmaBlock".
    /// </summary>
    public static string ToBlockClassName(this string s) {
        if (string.IsNullOrWhiteSpace(s)) {
            return null;
        }

        if (s == "I") {
            return null;
        }

        string capitalized = CapitlizeFirst(s);
        return string.IsNullOrWhiteSpace(capitalized) ? null : capitalized + "Block";
    }


    /// <summary>
    /// Keeps "parameter" nodes with at least two attributes. The cleaned "i" attribute is the slot
    /// index, so document order does not matter. A missing or non-integer "i" throws from int.Parse
    /// instead of being skipped.
    /// </summary>
    public static string[] ToParametersArray(this List<XmlNode> xmlNodes) {
        var result = new DynamicStringArray();
        var xmlnParameters = xmlNodes.Where(xmlNode => xmlNode.Name == "parameter" && xmlNode.Attributes != null && xmlNode.Attributes.Count >= 2);

        foreach (XmlNode xmlnParameter in xmlnParameters) {
            result[int.Parse(CleanString(xmlnParameter.Attributes["i"].Value))] = CleanString(xmlnParameter.Attributes["value"].Value);
        }

        return result.ToArray();
    }


    /// <summary>
    /// Keeps "input" nodes with at least three attributes. Each node's "i" gives the slot, and the
    /// slot holds the pair (block id, output index) from the "block" and "output" attributes.
    /// </summary>
    public static Tuple<int, int>[] ToInputIdsArray(this List<XmlNode> xmlNodes) {
        var result = new DynamicRefArray<Tuple<int, int>>();
        var xmlnInputs = xmlNodes.Where(xmlNode => xmlNode.Name == "input" && xmlNode.Attributes != null && xmlNode.Attributes.Count >= 3);

        foreach (XmlNode xmlnInput in xmlnInputs) {
            result[int.Parse(CleanString(xmlnInput.Attributes["i"].Value))] = new Tuple<int, int>(
                int.Parse(CleanString(xmlnInput.Attributes["block"].Value)),
                int.Parse(CleanString(xmlnInput.Attributes["output"].Value)));
        }

        return result.ToArray();
    }


    /// <summary>
    /// Looks each block id up in document.Blocks and keeps the output index. A null entry in
    /// inputIdsArray throws here.
    /// </summary>
    public static Tuple<IBlock, int>[] ToInputsArray(this Tuple<int, int>[] inputIdsArray, Document document) {
        var result = new DynamicRefArray<Tuple<IBlock, int>>();

        for (int i = 0; i < inputIdsArray.Length; i++) {
            var block = document.Blocks[inputIdsArray[i].Item1];
            var output = inputIdsArray[i].Item2;

            result[i] = new Tuple<IBlock, int>(block, output);
        }

        return result.ToArray();
    }


    /// <summary>
    /// Unlike the Document overload, null entries are skipped and leave their slot unassigned. A
    /// block id missing from the dictionary throws KeyNotFoundException.
    /// </summary>
    public static Tuple<IBlock, int>[] ToInputsArray(this Tuple<int, int>[] inputIdsArray, Dictionary<int, IBlock> document) {
        var result = new DynamicRefArray<Tuple<IBlock, int>>();

        for (int i = 0; i < inputIdsArray.Length; i++) {
            if (inputIdsArray[i] != null) {
                var block = document[inputIdsArray[i].Item1];
                var output = inputIdsArray[i].Item2;

                result[i] = new Tuple<IBlock, int>(block, output);
            }
        }

        return result.ToArray();
    }
    #endregion String helpers


    #region Array converters

    /// <summary>
    /// Null input gives null; otherwise values are copied by index into a new DynamicDoubleArray.
    /// </summary>
    public static DynamicDoubleArray ToDynamicDoubleArray(this double[] input) {
        if (input == null)
            return null;

        var result = new DynamicDoubleArray();

        for (int i = 0; i < input.Length; i++) {
            result[i] = input[i];
        }

        return result;
    }


    /// <summary>
    /// Each row is converted on its own, so a null row becomes a null element, while a null outer
    /// array throws from Select.
    /// </summary>
    public static DynamicDoubleArray[] ToDynamicDoubleArrayArray(this double[][] input) {
        return input.Select(d => d.ToDynamicDoubleArray()).ToArray();
    }
    #endregion Array converters


    #region Block helpers

    /// <summary>
    /// Checks only the first n outputs: none may be null, output 0 must have at least one value,
    /// and outputs 1 to n-1 must match its length. Example: with lengths 5, 5, 5, 3 and n = 3 the
    /// result is true, because the fourth output is never examined.
    /// </summary>
    public static bool HasNConsistentOutputs(this IBlock block, int n) {
        if (block == null)
            return false;

        if (block.Outputs.Length < n)
            return false;

        bool hasNull = false;

        for (int i = 0; i < n; i++) {
            if (block.Outputs[i] == null) {
                hasNull = true;
            }
        }
        if (hasNull)
            return false;

        int qty = block.Outputs[0].Length;
        if (qty < 1)
            return false;

        bool hasUnequal = false;

        for (int i = 1; i < n; i++) {
            if (block.Outputs[i].Length != qty) {
                hasUnequal = true;
            }
        }
        return !hasUnequal;
    }


    /// <summary>
    /// Gives the same answer as HasNConsistentOutputs(4), with each condition written out.
    /// </summary>
    public static bool Has4ConsistentOutputs(this IBlock block) {
        if (block == null)
            return false;

        if (block.Outputs.Length < 4)
            return false;

        if (block.Outputs[0] == null || block.Outputs[1] == null || block.Outputs[2] == null || block.Outputs[3] == null)
            return false;

        if (block.Outputs[0].Length < 1 || block.Outputs[1].Length < 1 || block.Outputs[2].Length < 1 || block.Outputs[3].Length < 1)
            return false;

        var outQty = block.Outputs[0].Length;
        return block.Outputs[1].Length == outQty && block.Outputs[2].Length == outQty && block.Outputs[3].Length == outQty;
    }
    #endregion Block helpers


    #region Array helpers

    /// <summary>
    /// Returns the default when i is at or past the end, so [1, 2] with i = 2 gives NaN; a negative
    /// i still throws.
    /// </summary>
    public static double TryI(this double[] array, int i, double defaultValue = double.NaN) {
        return array.Length > i ? array[i] : defaultValue;
    }
    #endregion Array helpers


    #region Synthesize

    /// <summary>
    /// Makes a flat candle with open, high, low and close all equal to the prototype's close
    /// (Item4), volume 0 and the flag set to true.
    /// </summary>
    public static Tuple<double, double, double, double, int, bool> SynthesizeNext(
        this Tuple<double, double, double, double, int, bool> prototype
    ) {
        return new Tuple<double, double, double, double, int, bool>(prototype.Item4, prototype.Item4, prototype.Item4, prototype.Item4, 0, true);
    }


    public static Tuple<decimal, decimal, decimal, decimal, int, bool> SynthesizeNext(
        this Tuple<decimal, decimal, decimal, decimal, int, bool> prototype
    ) {
        return new Tuple<decimal, decimal, decimal, decimal, int, bool>(prototype.Item4, prototype.Item4, prototype.Item4, prototype.Item4, 0, true);
    }


    /// <summary>
    /// An explicit dt wins. Otherwise, when the prototype has both Dt and Tfr, the time is one Tfr
    /// step later through TimeTools.Add, passing skipWeekends. In every other case Dt is null.
    /// Prices equal the prototype's close, volume is 0 and Iss is true.
    /// </summary>
    public static CandleRecord SynthesizeNext(this CandleRecord prototype, DateTime? dt = null, bool skipWeekends = true) {
        return
            new CandleRecord() {
                Bs = prototype.Bs,
                Nsym = prototype.Nsym,
                Dsym = prototype.Dsym,
                Tfr = prototype.Tfr,
                Dt =
                    dt.HasValue ?
                    new DateTime?(dt.Value) :
                    prototype.Dt.HasValue && !string.IsNullOrWhiteSpace(prototype.Tfr) ? TimeTools.Add(prototype.Dt, prototype.Tfr, 1, skipWeekends, false) : null,
                Iss = true,
                Opv = prototype.Clv,
                Hiv = prototype.Clv,
                Lov = prototype.Clv,
                Clv = prototype.Clv,
                Vlv = 0
            };
    }

    #endregion Synthesize


    /// <summary>
    /// Throws AssertionFailedException when the condition is false, using the message only if it is
    /// not blank.
    /// </summary>
    public static void MyAssert(bool condition, string failureMessage = null) {
        if (!condition) {
            if (!string.IsNullOrWhiteSpace(failureMessage)) {
                throw new AssertionFailedException(failureMessage);
            } else {
                throw new AssertionFailedException();
            }
        }
    }


    public static CandleRecord ToCandleRecordAsNorbevanCsvLine(this string s) {
        // The whole line is lowercased before splitting, so symbols and tfr come out lowercase.
        var trimmedString = string.IsNullOrWhiteSpace(s) ? null : s.Trim().ToLower();

        if (trimmedString == null)
            return null;

        // Expects exactly 15 comma-separated fields: subbase, two symbols, timeframe, year, month,
        // day, hour, minute, flag, open, high, low, close and volume. Any other count, or a field
        // that fails to parse, gives null instead of throwing. Prices have a decimal point in any
        // culture.
        var values = trimmedString.Split(new[] {','});
        if (values.Length != 15)
            return null;

        var bs = values[0].Trim();
        var nSym = values[1].Trim();
        var dSym = values[2].Trim();
        var tfr = values[3].Trim();

        int year;
        // int.TryParse with default styles accepts leading and trailing spaces, so these fields
        // need no Trim.
        if (!int.TryParse(values[4], out year))
            return null;

        int month;
        if (!int.TryParse(values[5], out month))
            return null;

        int day;
        if (!int.TryParse(values[6], out day))
            return null;

        int hour;
        if (!int.TryParse(values[7], out hour))
            return null;

        int minute;
        if (!int.TryParse(values[8], out minute))
            return null;

        int iss;
        // Only the value 1 sets Iss to true; any other integer gives false.
        if (!int.TryParse(values[9], out iss))
            return null;

        decimal opv;
        if (!decimal.TryParse(values[10], NumberStyles.Number, CultureInfo.InvariantCulture, out opv))
            return null;

        decimal hiv;
        if (!decimal.TryParse(values[11], NumberStyles.Number, CultureInfo.InvariantCulture, out hiv))
            return null;

        decimal lov;
        if (!decimal.TryParse(values[12], NumberStyles.Number, CultureInfo.InvariantCulture, out lov))
            return null;

        decimal clv;
        if (!decimal.TryParse(values[13], NumberStyles.Number, CultureInfo.InvariantCulture, out clv))
            return null;

        int vlv;
        if (!int.TryParse(values[14], out vlv))
            return null;

        // Out-of-range parts such as month 13 pass TryParse but make this constructor throw
        // ArgumentOutOfRangeException instead of returning null.
        var dt = new DateTime(year, month, day, hour, minute, 0, DateTimeKind.Utc);

        return new CandleRecord() {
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
            Vlv = vlv
        };
    }


    public static CandleRecord ToCandleRecordAsMsCsvLine(this string s, string extraDsym = null) {
        // Any line containing '<' is rejected before parsing.
        if (s != null && s.Contains('<'))
            return null;

        // All spaces are removed, not just outer ones, so "1, 2" reads as "1,2".
        var trimmedString = string.IsNullOrWhiteSpace(s) ? null : s.Trim().ToLower().Replace(" ", "");

        if (trimmedString == null)
            return null;

        var values = trimmedString.Split(new[] { ',' });
        // A tenth field is allowed but never read.
        if (values.Length < 9 || values.Length > 10)
            return null;

        string nSym;
        string dSym;

        if (!string.IsNullOrWhiteSpace(extraDsym)) {
            nSym = values[0];
            dSym = extraDsym;
        } else {
            // Without extraDsym, the first field is split in half. "eurusd" gives "eur" and "usd",
            // and an odd length such as "eurusdx" puts the extra character in dSym ("usdx").
            nSym = values[0].Substring(0, values[0].Length/2);
            dSym = values[0].Substring(values[0].Length / 2, values[0].Length - values[0].Length / 2);
        }

        string tfr;
        try {
            // Any exception from the conversion is treated as a bad line and gives null.
            tfr = TimeTools.AsMstCsvTfrStrToTfrName(values[1]);
        } catch {
            return null;
        }

        // Passes the third and fourth fields (indexes 2 and 3) to TimeTools as the date and time
        // parts.
        var dt = TimeTools.AsMsDtStringArrayToDt(values.Skip(2).Take(2).ToArray());
        if (!dt.HasValue)
            return null;

        decimal opv;
        if (!decimal.TryParse(values[4], NumberStyles.Number, CultureInfo.InvariantCulture, out opv))
            return null;

        decimal hiv;
        if (!decimal.TryParse(values[5], NumberStyles.Number, CultureInfo.InvariantCulture, out hiv))
            return null;

        decimal lov;
        if (!decimal.TryParse(values[6], NumberStyles.Number, CultureInfo.InvariantCulture, out lov))
            return null;

        decimal clv;
        if (!decimal.TryParse(values[7], NumberStyles.Number, CultureInfo.InvariantCulture, out clv))
            return null;

        int vlv;
        if (!int.TryParse(values[8], out vlv))
            return null;

        return new CandleRecord() {
            Bs = null,
            Nsym = nSym,
            Dsym = dSym,
            Tfr = tfr,
            Dt = dt,
            Iss = false,
            Opv = opv,
            Hiv = hiv,
            Lov = lov,
            Clv = clv,
            Vlv = vlv
        };
    }


    /// <summary>
    /// Only errors.Length slots are written, and extra parameters are ignored. Example: three error
    /// slots with parameters ["5", " "] give [null, "Parameter not set", "Parameter not set"].
    /// </summary>
    public static void InitErrorsArray(this string[] errors, string[] parameters) {
        if (parameters == null) {
            for (int i = 0; i < errors.Length; i++) {
                errors[i] = "Parameter not set";
            }
        } else {
            for (int i = 0; i < errors.Length; i++) {
                errors[i] =
                parameters.Length <= i || string.IsNullOrWhiteSpace(parameters[i]) ? "Parameter not set" : null;
            }
        }
    }


    /// <summary>
    /// Clears rows first, then columns, leaving the grid empty.
    /// </summary>
    public static void Reset (this System.Windows.Forms.DataGridView grid) {
        grid.Rows.Clear();
        grid.Columns.Clear();
    }
}
}
