/*
 * Exception subtype carrying only an optional message and adding no members of its own.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class AssertionFailedException : Exception
    {
        public AssertionFailedException()
        {
        }

        public AssertionFailedException(string message) : base(message)
        {
        }
    }
}
