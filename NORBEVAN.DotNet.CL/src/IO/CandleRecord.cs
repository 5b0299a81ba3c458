/*
 * Plain mutable record holding five text fields Bs, Nsym, Dsym, Tfr and Iss-flagged timing data: a
 * nullable Dt, four decimals Opv, Hiv, Lov and Clv, and an integer Vlv. IsValid returns true for
 * every instance, so validity filters pass any non-null record.
 */
using System;

namespace NORBEVAN.DotNet.CL.IO
{
    public class CandleRecord
    {
        public string Bs { get; set; }
        public string Nsym { get; set; }
        public string Dsym { get; set; }
        public string Tfr { get; set; }
        public DateTime? Dt { get; set; }
        public bool Iss { get; set; }
        public decimal Opv { get; set; }
        public decimal Hiv { get; set; }
        public decimal Lov { get; set; }
        public decimal Clv { get; set; }
        public int Vlv { get; set; }
        public bool IsValid { get { return true; } }
    }
}
