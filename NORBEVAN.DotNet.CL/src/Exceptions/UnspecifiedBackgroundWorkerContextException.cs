/*
 * Internal ArgumentException thrown by CsvBlockOutputter.DoWork when its event sender is not a
 * BackgroundWorker.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    internal class UnspecifiedBackgroundWorkerContextException : ArgumentException
    {
        public UnspecifiedBackgroundWorkerContextException()
        {
        }

        public UnspecifiedBackgroundWorkerContextException(string message) : base(message)
        {
        }
    }
}
