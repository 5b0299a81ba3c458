/*
 * Thrown by the OhlcviReader constructor when a supplied date bound is not DateTimeKind.Utc.
 */
namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class NonUtcDtException : NonCompliantDtException
    {
        public NonUtcDtException()
        {
        }

        public NonUtcDtException(string message) : base(message)
        {
        }
    }
}
