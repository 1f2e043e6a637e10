/*
 * Holds one fare payment: the amount handed over, the counts of full and local riders, the change,
 * and a processed flag whose setter derives a colour name.
 */
namespace FrontSeat.Models
{
    public class Payment
    {
        /// <summary>
        /// Backing field for Prosessed; set it only through the property so StateColor stays in
        /// step.
        /// </summary>
        private bool process;

        public Payment()
        {
            Amount = 0.00;
            FullRiders = 0;
            LocalRiders = 0;
            Change = 0.00;
            // Assigning through the property rather than the field is what sets StateColor to
            // "Red" for a new payment; HasLocalRiders is left at false whatever LocalRiders holds.
            Prosessed = false;
        }

        public double Amount { get; set; }

        public int FullRiders { get; set; }

        public int LocalRiders { get; set; }

        public bool HasLocalRiders { get; set; }

        public double Change { get; set; }

        public string StateColor { get; private set; }

        public bool Prosessed
        {
            get => process;
            set
            {
                process = value;
                if (process)
                {
                    StateColor = "Green";
                    return;
                }
                StateColor = "Red";
            }
        }
    }
}
