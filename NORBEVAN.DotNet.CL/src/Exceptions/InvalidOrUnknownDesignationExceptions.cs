/*
 * Two exception types in a chain: the first extends ArgumentException and the second extends the
 * first, so a handler for the first, or for ArgumentException, also catches the second. Each has a
 * parameterless and a message constructor.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class InvalidOrUnknownTextualDesignationException : ArgumentException
    {
        public InvalidOrUnknownTextualDesignationException()
        {
        }

        public InvalidOrUnknownTextualDesignationException(string message) : base(message)
        {
        }
    }

    public class InvalidOrUnknownTimeframeDesignation : InvalidOrUnknownTextualDesignationException
    {
        public InvalidOrUnknownTimeframeDesignation()
        {
        }

        public InvalidOrUnknownTimeframeDesignation(string message) : base(message)
        {
        }
    }
}
