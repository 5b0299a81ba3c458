/*
 * ArgumentException subtype offering parameterless and message constructors and adding no members.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class NullOrEmpryStringException : ArgumentException
    {
        public NullOrEmpryStringException()
        {
        }

        public NullOrEmpryStringException(string message) : base(message)
        {
        }
    }
}
