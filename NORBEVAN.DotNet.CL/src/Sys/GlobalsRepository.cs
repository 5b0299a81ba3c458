/*
 * Holds one process-wide instance of fixed lookup lists: known and active Tfrs codes, known and
 * active Syms codes, and the active pairs of Syms codes. Each list is built once from literals
 * when the instance is created. The lists are then handed out by reference through read-only
 * properties. The properties cannot be reassigned, but any caller can change a list's contents,
 * and every other caller sees that change. Every active code appears in its known list, and every
 * pair uses only ActiveSyms codes, but nothing checks this at run time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORBEVAN.DotNet.CL.Sys {
public sealed class GlobalsRepository {
    /// <summary>
    /// All twenty entries are exactly three characters long, so each one can pass the length test
    /// in Util.IsCorrectTfrName.
    /// </summary>
    private readonly List<string> _knownTfrs = new[] {
        "m01", "m02", "m03", "m05", "m10", "m15", "m20", "m30",
        "h01", "h02", "h03", "h04", "h06", "h08", "h12",
        "d01", "w01", "n01", "q01", "y01"
    }.ToList();
    private readonly List<string> _activeTfrs = new[] {
        "m10", "h01", "h03", "d01"
    }.ToList();
    /// <summary>
    /// Entries are lowercase, and List.Contains compares strings case-sensitively, so "USD" would
    /// not match "usd". Util.IsKnownSymName rejects strings that are not three characters long
    /// before it looks anything up, so entries such as "m" and "kg" are never matched through it.
    /// </summary>
    private readonly List<string> _knownSyms = new[] {
            "one", "m", "kg", "all",
            "dzd", "ars", "aud", "bsd", "bhd", "bdt", "amd", "bbd", "bmd", "btn", "bob", "bwp", "bzd", "sbd", "bnd", "mmk", "bif", "khr", "cad", "cve", "kyd",
            "lkr", "clp", "cny", "cop", "kmf", "crc", "hrk", "cup", "czk", "dkk", "dop", "etb", "ern", "fkp", "fjd", "djf", "gmd", "gip", "gtq", "gnf", "gyd",
            "htg", "hnl", "hkd", "huf", "isk", "inr", "idr", "irr", "iqd", "ils", "jmd", "jpy", "kzt", "jod", "kes", "kpw", "krw", "kwd", "kgs", "lak", "lbp",
            "lsl", "lvl", "lrd", "lyd", "ltl", "mop", "mwk", "myr", "mvr", "mro", "mur", "mxn", "mnt", "mdl", "mad", "omr", "nad", "npr", "ang", "awg", "vuv",
            "nzd", "nio", "ngn", "nok", "pkr", "pab", "pgk", "pyg", "pen", "php", "qar", "rub", "rwf", "shp", "std", "sar", "scr", "sll", "sgd", "vnd", "sos",
            "zar", "ssp", "szl", "sek", "chf", "syp", "thb", "top", "ttd", "aed", "tnd", "ugx", "mkd", "egp", "gbp", "tzs", "usd", "uyu", "uzs", "wst", "yer",
            "zmk", "twd", "cuc", "tmt", "ghs", "vef", "sdg", "uyi", "rsd", "mzn", "azn", "ron", "che", "chw", "try", "xaf", "xcd", "xof", "xpf", "xba", "xbb",
            "xbc", "xbd", "xau", "xdr", "xag", "xpt", "xts", "xpd", "srd", "mga", "cou", "afn", "tjs", "aoa", "byr", "bgn", "cdf", "bam", "eur", "mxv", "uah",
            "gel", "bov", "pln", "brl", "clf", "usn", "uss", "xxx", "xbt"
    }.ToList();
    private readonly List<string> _activeSyms = new[] {
        "usd", "chf", "eur", "gbp", "jpy", "cad", "nzd", "aud"
    }.ToList();
    /// <summary>
    /// Each tuple is an ordered pair, so ("usd", "chf") and ("chf", "usd") count as different
    /// entries; the list holds 22 pairs.
    /// </summary>
    private readonly List<Tuple<string, string>> _activeInss = new[] {
        new Tuple<string, string>("usd", "chf"),
        new Tuple<string, string>("eur", "usd"),
        new Tuple<string, string>("gbp", "usd"),
        new Tuple<string, string>("usd", "jpy"),
        new Tuple<string, string>("eur", "jpy"),
        new Tuple<string, string>("eur", "chf"),
        new Tuple<string, string>("eur", "gbp"),
        new Tuple<string, string>("usd", "cad"),
        new Tuple<string, string>("nzd", "usd"),
        new Tuple<string, string>("aud", "usd"),

        new Tuple<string, string>("gbp", "jpy"),
        new Tuple<string, string>("gbp", "chf"),
        new Tuple<string, string>("chf", "jpy"),
        new Tuple<string, string>("aud", "jpy"),
        new Tuple<string, string>("eur", "cad"),
        new Tuple<string, string>("gbp", "cad"),
        new Tuple<string, string>("aud", "cad"),
        new Tuple<string, string>("aud", "chf"),
        new Tuple<string, string>("cad", "jpy"),
        new Tuple<string, string>("eur", "aud"),

        new Tuple<string, string>("cad", "chf"),
        new Tuple<string, string>("nzd", "jpy"),
    }.ToList();

    #region Singleton pattern

    /// <summary>
    /// With no access modifier the constructor is private, so the nested holder below is the only
    /// place an instance is made.
    /// </summary>
    GlobalsRepository () {
    }


    /// <summary>
    /// The runtime initializes this nested type's static field once, on first access through
    /// GetInstance, so every call returns the same object.
    /// </summary>
    private class NestedGlobalsRepository {
        internal static readonly GlobalsRepository GlobalsRepository = new GlobalsRepository();
    }


    public static GlobalsRepository GetInstance () {
        return NestedGlobalsRepository.GlobalsRepository;
    }
    #endregion Singleton pattern


    /// <summary>
    /// Returns the backing list itself rather than a copy, as the other four properties do, so
    /// edits through it change the shared singleton.
    /// </summary>
    public List<string> KnownTfrs {
        get {
            return _knownTfrs;
        }
    }


    public List<string> ActiveTfrs {
        get {
            return _activeTfrs;
        }
    }


    public List<string> KnownSyms {
        get {
            return _knownSyms;
        }
    }


    public List<string> ActiveSyms {
        get {
            return _activeSyms;
        }
    }


    public List<Tuple<string, string>> ActiveInss {
        get {
            return _activeInss;
        }
    }
}
}
