/*
 * Thrown by MetaStockCsvOhlcviReader.InitiateExecution when the reader has already run and is
 * marked ready or failed.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    internal class RepeatedExecutionException : Exception
    {
        public RepeatedExecutionException()
        {
        }

        public RepeatedExecutionException(string message) : base(message)
        {
        }
    }
}
