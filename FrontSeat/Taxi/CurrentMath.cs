/*
 * Process-wide fare calculator state held in static properties, which the static constructor and
 * ResetCalculator set to zero.
 */
namespace FrontSeat.Taxi
{
    public static class CurrentMath
    {
        static CurrentMath()
        {
            HasLocal = false;
            ResetCalculator();
        }

        /// <summary>
        /// Leaves HasLocal untouched; only the static constructor sets it to false.
        /// </summary>
        public static void ResetCalculator()
        {
            FullFare = 0.00;
            LocalFare = 0.00;
            DriveAmount = 0.00;
            DriverExpectedValue = 0.00;
        }

        public static double FullFare { get; set; }
        public static double LocalFare { get; set; }
        public static double DriveAmount { get; set; }
        public static bool HasLocal { get; set; }
        public static double DriverExpectedValue { get; set; }

        /// <summary>
        /// Depends only on its arguments and ignores the static properties. Paying 100 for 4 full
        /// riders at 15 and 2 local riders at 10 returns 100 − (60 + 20) = 20, and an underpayment
        /// gives a negative result.
        /// </summary>
        public static double CalculateChange(double amount, double fullfee, int fullriders, double localfee,
            int localriders)
        {
            return amount - ((fullfee * fullriders) + (localfee * localriders));
        }
    }
}
