/*
 * FormatException subtype, so code catching FormatException from failed parsing also catches this
 * type.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class NonIntStringArgumentException : FormatException
    {
        public NonIntStringArgumentException()
        {
        }

        public NonIntStringArgumentException(string message) : base(message)
        {
        }
    }
}
