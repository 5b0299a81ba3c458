/*
 * InvalidOperationException subtype with default and message constructors and no further state.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class NotReadyException : InvalidOperationException
    {
        public NotReadyException()
        {
        }

        public NotReadyException(string message) : base(message)
        {
        }
    }
}
