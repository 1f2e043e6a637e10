/*
 * Pairs a number of people with a double value.
 */
namespace FrontSeat.Models
{
    public class TableModel
    {
        public int People { get; set; }

        public double Value { get; set; }
    }
}
