/*
 * NonCompliantDtException subtype, so handlers for that type or for ArgumentException also catch
 * it.
 */
namespace NORBEVAN.DotNet.CL.Exceptions
{
    public class WeekendDtException : NonCompliantDtException
    {
        public WeekendDtException()
        {
        }

        public WeekendDtException(string message) : base(message)
        {
        }
    }
}
