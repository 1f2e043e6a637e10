// Stand-in for Plugin.StoreReview: each review request is recorded.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.StoreReview
{
    public interface IStoreReview
    {
        Task RequestReview(bool testMode);
    }

    public class StoreReviewImplementation : IStoreReview
    {
        public List<bool> Requests { get; } = new List<bool>();

        public Task RequestReview(bool testMode)
        {
            // No review prompt appears, unlike with the plugin.
            Requests.Add(testMode);
            return Task.CompletedTask;
        }
    }

    public static class CrossStoreReview
    {
        public static bool IsSupported => true;

        public static IStoreReview Current { get; } = new StoreReviewImplementation();
    }
}
