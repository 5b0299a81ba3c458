/*
 * Internal ArgumentException subtype, visible only inside this assembly, with parameterless and
 * message constructors only.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    internal class ParadoxConditionInArgumentsException : ArgumentException
    {
        public ParadoxConditionInArgumentsException()
        {
        }

        public ParadoxConditionInArgumentsException(string message) : base(message)
        {
        }
    }
}
