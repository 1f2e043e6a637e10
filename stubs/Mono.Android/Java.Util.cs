// Stand-in for Mono.Android (Java.Util): the device locale, taken from the current .NET culture.
using System.Globalization;

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        private readonly string name;

        private Locale(string name)
        {
            this.name = name;
        }

        public static Locale Default => new Locale(CultureInfo.CurrentCulture.Name);
        public override string ToString() => name;
    }
}
