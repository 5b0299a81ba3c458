/*
 * Holds a name, an Ss value and a DsType, and formats them into one string.
 */
using System;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Common
{
    public class DsAddresser
    {
        public String Name { get; set; }
        public String Ss { get; set; }
        public DsType Type { get; set; }

        public override string ToString()
        {
            // With a non-blank Name this gives "Name ⇒ Type ⇒ Ss", with a blank Ss left empty;
            // otherwise it falls back to the default type name.
            return !String.IsNullOrWhiteSpace(Name)
                ? String.Format("{0} ⇒ {1} ⇒ {2}", Name, Type,
                    String.IsNullOrWhiteSpace(Ss) ? String.Empty : Ss)
                : base.ToString();
        }
    }
}
