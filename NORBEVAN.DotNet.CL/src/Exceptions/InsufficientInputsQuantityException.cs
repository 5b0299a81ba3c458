/*
 * InputException subtype adding nothing, so InputException or ArgumentException handlers also
 * catch it.
 */
namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class InsufficientInputsQuantityException : InputException
    {
        public InsufficientInputsQuantityException()
        {
        }

        public InsufficientInputsQuantityException(string message) : base(message)
        {
        }
    }
}
