/*
 * NotImplementedException subtype; OhlcviReader.Factory throws it for an addresser type that has
 * no matching reader.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class SupportNotImplementedException : NotImplementedException
    {
        public SupportNotImplementedException()
        {
        }

        public SupportNotImplementedException(string message) : base(message)
        {
        }
    }
}
