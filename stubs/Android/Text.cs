// Stands in for Mono.Android's Android.Text, Android.Text.Method and Android.Text.Style (plain host stand-in):
// input types, input filters, key listeners and text event arguments. Written from the app's calls.
using Android.Graphics;
using Android.Runtime;
using Java.Lang;

namespace Java.Lang
{
    public static class ICharSequenceExtensions
    {
        /// <summary>The characters from start to end as a string.</summary>
        public static string SubSequence(this ICharSequence text, int start, int end) => text.ToString().Substring(start, end - start);
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4, MaskClass = 15,
        TextVariationEmailAddress = 0x20, TextVariationPassword = 0x80, TextVariationVisiblePassword = 0x90, NumberVariationPassword = 0x10,
        TextFlagCapCharacters = 0x1000, TextFlagCapWords = 0x2000, TextFlagCapSentences = 0x4000, TextFlagMultiLine = 0x20000, TextFlagNoSuggestions = 0x80000,
        NumberFlagSigned = 0x1000, NumberFlagDecimal = 0x2000
    }

    public enum SpanTypes { ExclusiveExclusive = 33, InclusiveExclusive = 17, InclusiveInclusive = 18 }

    public interface ISpanned : ICharSequence { }
    public interface ISpannable : ISpanned { void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags); }

    public interface IEditable : ISpannable
    {
        void Clear();
        IEditable Append(string text);
    }

    public class SpannableString : Java.Lang.Object, ISpannable
    {
        readonly string text;
        public SpannableString(string text) { this.text = text ?? ""; }
        public SpannableString(ICharSequence text) : this(text?.ToString()) { }
        public char CharAt(int index) => text[index];
        public int Length() => text.Length;
        public ICharSequence SubSequenceFormatted(int start, int end) => new SpannableString(text.Substring(start, end - start));
        /// <summary>
        /// Spans are dropped here, unlike Android, where SpannableString keeps them so styles such
        /// as ForegroundColorSpan take effect on its text.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { }
        public override string ToString() => text;
    }

    public interface IInputFilter : IJavaObject
    {
        /// <summary>Null keeps the edit; anything else replaces the inserted text.</summary>
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            // Android also steps back one char when the cut would split a surrogate pair; here the
            // cut is always exactly keep chars. For Max 5, dest "abc" and "xyz" inserted with
            // nothing replaced, keep is 5 - (3 - 0) = 2 and "xy" comes back.
            var keep = Max - (dest.Length() - (dend - dstart));
            if (keep <= 0) return new Java.Lang.String("");
            if (keep >= end - start) return null;
            return new Java.Lang.String(source.ToString().Substring(start, keep));
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount) { Text = text; Start = start; BeforeCount = beforeCount; AfterCount = afterCount; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public class TextPaint : Paint
    {
        public TextPaint() { }
        /// <summary>
        /// The flags are ignored here, while Android's TextPaint passes them on to Paint.
        /// </summary>
        public TextPaint(PaintFlags flags) { }
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
        public static bool IsEmpty(ICharSequence str) => str == null || str.Length() == 0;
        public enum TruncateAt { Start, Middle, End, Marquee }
    }
}

namespace Android.Text.Method
{
    public interface IKeyListener : IJavaObject
    {
        InputTypes InputType { get; }
    }

    /// <summary>Accepts only the characters <see cref="GetAcceptedChars"/> lists.</summary>
    public abstract class NumberKeyListener : Java.Lang.Object, IKeyListener
    {
        protected abstract char[] GetAcceptedChars();
        public abstract InputTypes InputType { get; }
        internal bool Accepts(char c) => GetAcceptedChars().Contains(c);
    }

    public class DigitsKeyListener : NumberKeyListener
    {
        readonly bool sign, @decimal;
        public DigitsKeyListener() { }
        public DigitsKeyListener(bool sign, bool @decimal) { this.sign = sign; this.@decimal = @decimal; }
        protected override char[] GetAcceptedChars() => "0123456789".Concat(sign ? "-+" : "").Concat(@decimal ? "." : "").ToArray();
        public override InputTypes InputType => InputTypes.ClassNumber | (sign ? InputTypes.NumberFlagSigned : 0) | (@decimal ? InputTypes.NumberFlagDecimal : 0);
        public static DigitsKeyListener GetInstance(bool sign, bool @decimal) => new(sign, @decimal);
    }
}

namespace Android.Text.Style
{
    public class ForegroundColorSpan : Java.Lang.Object
    {
        public ForegroundColorSpan(Color color) { ForegroundColor = color.ToArgb(); }
        public int ForegroundColor { get; }
    }
}
