/*
 * InvalidOperationException subtype with parameterless and message constructors and no other
 * members.
 */
using System;

namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class SingleTimeOperationAlreadyDone : InvalidOperationException
    {
        public SingleTimeOperationAlreadyDone()
        {
        }

        public SingleTimeOperationAlreadyDone(string message) : base(message)
        {
        }
    }
}
