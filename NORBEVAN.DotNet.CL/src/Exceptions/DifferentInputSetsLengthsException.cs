/*
 * ArgumentException subtype with parameterless and message constructors, so ArgumentException
 * handlers also catch it.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class DifferentInputSetsLengthsException : ArgumentException
    {
        public DifferentInputSetsLengthsException()
        {
        }

        public DifferentInputSetsLengthsException(string message) : base(message)
        {
        }
    }
}
