// Stand-in for Mono.Android (Android.Text, Android.Text.Method): input types and a digits key listener.
using System;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 1,
        ClassNumber = 2,
        NumberFlagSigned = 4096,
        NumberFlagDecimal = 8192
    }
}

namespace Android.Text.Method
{
    public interface IKeyListener
    {
        InputTypes InputType { get; }
    }

    public abstract class NumberKeyListener : Java.Lang.Object, IKeyListener
    {
        public abstract InputTypes InputType { get; }
    }

    /// <summary>
    /// Keeps only the flags and the locale and filters no keys, unlike Android's listener, which
    /// limits typing to the locale's digits and signs.
    /// </summary>
    public class DigitsKeyListener : NumberKeyListener
    {
        private readonly InputTypes inputType;

        private DigitsKeyListener(Java.Util.Locale locale, bool sign, bool decimalPoint)
        {
            Locale = locale;
            inputType = InputTypes.ClassNumber;
            if (sign)
            {
                inputType |= InputTypes.NumberFlagSigned;
            }
            if (decimalPoint)
            {
                inputType |= InputTypes.NumberFlagDecimal;
            }
        }

        public Java.Util.Locale Locale { get; }
        public override InputTypes InputType => inputType;
        public static DigitsKeyListener GetInstance(Java.Util.Locale locale, bool sign, bool decimalPoint) => new DigitsKeyListener(locale, sign, decimalPoint);
    }
}
