/*
 * ArgumentException subtype with no extra members, built with or without a message.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class NegativeNumberException : ArgumentException
    {
        public NegativeNumberException()
        {
        }

        public NegativeNumberException(string message) : base(message)
        {
        }
    }
}
