using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    /// <summary>
    ///     Paradox condition in arguments.
    /// </summary>
    internal class ParadoxConditionInArgumentsException : ArgumentException
    {
        /// <summary>
        /// Raised when arguments state conditions that cannot hold at the same time.
        /// </summary>
        public ParadoxConditionInArgumentsException()
        {
        }

        public ParadoxConditionInArgumentsException(string message) : base(message)
        {
        }
    }
}
