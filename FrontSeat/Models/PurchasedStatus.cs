namespace FrontSeat.Models
{
    /// <summary>
    /// Eight purchase states, Purchased through Unknown, valued 0 to 7 in declaration order.
    /// </summary>
    public enum PurchasedStatus
    {
        Purchased,
        Cancelled,
        Failed,
        FreeTrial,
        Refunded,
        Pending,
        NotPurchased,
        Unknown
    }
}
