/*
 * ArgumentException subtype adding no state, constructed either with no arguments or with a
 * message.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class InsufficientArgumentsQuantityException : ArgumentException
    {
        public InsufficientArgumentsQuantityException()
        {
        }

        public InsufficientArgumentsQuantityException(string message) : base(message)
        {
        }
    }
}
