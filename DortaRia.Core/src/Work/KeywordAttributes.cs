/*
 * Holds a value together with its display formatting: decimal places and bold, italic and
 * underline flags. Two instances are equal when the value and all four formatting fields match,
 * and Copy makes a new instance with the same field values.
 */
using System;

namespace DortaRia.Core.Work
{
    public class KeywordAttributes
    {
        public Object val { get; set; }
        public byte decimalPlaces { get; set; }
        public bool bold { get; set; }
        public bool italic { get; set; }
        public bool underline { get; set; }

        public KeywordAttributes()
        {
            val = "";
            decimalPlaces = 0;
            bold = italic = underline = false;
        }

        /// <summary>
        /// Only the value is set here, so decimal places stay 0 and the three flags stay false.
        /// </summary>
        public KeywordAttributes(Object val)
        {
            this.val = val;
        }

        public KeywordAttributes(Object _val, byte _decimalPlaces, bool _bold, bool _italic, bool _underline)
        {
            val = _val;
            decimalPlaces = _decimalPlaces;
            bold = _bold;
            italic = _italic;
            underline = _underline;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!(obj is KeywordAttributes))
                return false;

            KeywordAttributes attribs = (KeywordAttributes)obj;

            bool valEqual = false;
            
            // When both values are strings they are compared with the current culture's rules, so
            // the result can depend on the thread culture; any other pair falls back to
            // object.Equals.
            if (val is string && attribs.val is string)
                valEqual = String.Compare((string)val, (string)attribs.val, StringComparison.CurrentCulture) == 0;
            else
                valEqual = object.Equals(val, attribs.val);

            return (bold == attribs.bold) && valEqual && (italic == attribs.italic) 
                && (decimalPlaces == attribs.decimalPlaces) && (underline == attribs.underline);
        }

        /// <summary>
        /// The copy gets the same val reference, so a mutable value object is shared between the
        /// original and the copy.
        /// </summary>
        public KeywordAttributes Copy()
        {
            return new KeywordAttributes()
            {
                bold = this.bold,
                val = this.val,
                italic = this.italic,
                decimalPlaces = this.decimalPlaces,
                underline = this.underline
            };
        }
    }
}
