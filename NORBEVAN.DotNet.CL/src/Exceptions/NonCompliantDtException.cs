/*
 * ArgumentException subtype that NonUtcDtException and WeekendDtException extend, so catching it
 * covers both.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class NonCompliantDtException : ArgumentException
    {
        public NonCompliantDtException()
        {
        }

        public NonCompliantDtException(string message) : base(message)
        {
        }
    }
}
