/*
 * ArgumentException subtype that InputTooShortException and InsufficientInputsQuantityException
 * derive from, so catching it covers both.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class InputException : ArgumentException
    {
        public InputException()
        {
        }

        public InputException(string message) : base(message)
        {
        }
    }
}
