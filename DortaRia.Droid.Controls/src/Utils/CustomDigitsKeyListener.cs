/*
 * A digits key listener that accepts 0-9, the invariant and current-culture decimal separators,
 * and '-' only when the given input type has the signed flag. It reports back the input type it
 * was built with.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Text;
using Android.Text.Method;

namespace DortaRia.Droid.Controls.Utils
{
    public class CustomDigitsKeyListener : DigitsKeyListener
    {
        private readonly List<char> _acceptedCharacters;
        private readonly InputTypes _acceptedInputTypes;

        public CustomDigitsKeyListener(InputTypes inputTypes) : base()
        {
            _acceptedInputTypes = inputTypes;
            // When the culture's separator is also '.', the list holds '.' twice, which does not
            // change what is accepted.
            _acceptedCharacters = new List<char> { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator[0], CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0] };
            
            if (inputTypes.HasFlag(InputTypes.NumberFlagSigned))
            {
                _acceptedCharacters.Add('-');
            }
        }

        protected override char[] GetAcceptedChars()
        {
            // A new array is built on each call from the list that was fixed at construction.
            return _acceptedCharacters.ToArray();
        }

        public override InputTypes InputType
        {
            get
            {
                return _acceptedInputTypes;
            }
        }
    }
}
