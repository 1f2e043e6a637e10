// Stand-in for Mono.Android (Android.Net): a URI that keeps its text.
namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => text;
    }
}
