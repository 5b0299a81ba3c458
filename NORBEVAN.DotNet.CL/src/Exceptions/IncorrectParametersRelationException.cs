/*
 * Internal Exception subtype usable only within this assembly, offering parameterless and message
 * constructors and nothing else.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    internal class IncorrectParametersRelationException : Exception
    {
        public IncorrectParametersRelationException()
        {
        }

        public IncorrectParametersRelationException(string message) : base(message)
        {
        }
    }
}
