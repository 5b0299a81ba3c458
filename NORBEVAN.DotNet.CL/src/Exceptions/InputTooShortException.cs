/*
 * Derives from InputException, so handlers for InputException or ArgumentException also catch it.
 */
namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class InputTooShortException : InputException
    {
        public InputTooShortException()
        {
        }

        public InputTooShortException(string message) : base(message)
        {
        }
    }
}
