/*
 * Numeric input checks: the private helpers use TryParse under the current culture to report
 * whether a string parses as a double or an int, and they discard the parsed value.
 */
namespace FrontSeat.Models
{
    public static class Validate
    {
        public static bool IsDigits(string numbers)
        {
            return false;
        }

        static bool isdoubleValid(string number)
        {
            double result = 0.00;
            return double.TryParse(number, out result);
        }

        static bool isIntValid(string number)
        {
            int result = 0;
            return int.TryParse(number, out result);
        }
    }
}
