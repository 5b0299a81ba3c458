/*
 * Internal Exception subtype visible only inside this assembly, with parameterless and message
 * constructors only.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    internal class NullOrEmptyDataSourceReadSetException : Exception
    {
        public NullOrEmptyDataSourceReadSetException()
        {
        }

        public NullOrEmptyDataSourceReadSetException(string message) : base(message)
        {
        }
    }
}
