/*
 * Two exception types: the first extends Exception directly and the second extends the first, so a
 * handler for the first also catches the second. Neither adds members beyond its two constructors.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class UnexpectedStateExpection : Exception
    {
        public UnexpectedStateExpection()
        {
        }

        public UnexpectedStateExpection(string message) : base(message)
        {
        }
    }

    public class TargetAlreadyInitializedException : UnexpectedStateExpection
    {
        public TargetAlreadyInitializedException()
        {
        }

        public TargetAlreadyInitializedException(string message) : base(message)
        {
        }
    }
}
