/*
 * A numeric text field that keeps its input type, key listener and input filter in step with
 * whether negatives and decimals are allowed, and that rewrites its text around focus changes.
 * Setting MaxDecimalPlaces or AllowNegativeValue recomputes the input type, and the InputType
 * setter installs a CustomDigitsKeyListener when the decimal flag is present. MaxDecimalPlaces
 * also installs a DecimalTextInputFilter that reads MaxLengthBeforeDecimalPlaces at that moment,
 * so that property must be set first. On focus an automatic text may be filled in; on blur,
 * non-integers may become 0 and extra separators are dropped.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using DortaRia.Droid.Controls.Utils;

namespace DortaRia.Droid.Controls
{
	public class DecimalEditText : EditText
	{
		private InputMethodManager _inputManager;
		private int _maxDecimalPlaces;
		private string _onFocusAutomaticText;
		private bool _firstFocus = true;
		private bool _allowNegativeValue = true;

		public bool AllowNegativeValue
		{
            get
			{
				return _allowNegativeValue;
			}
			set
			{
				_allowNegativeValue = value;

                ChangeNumberInputType();
			}
		}

		public int? MaxLengthBeforeDecimalPlaces { get; set; }

		public int MaxDecimalPlaces
		{
            get
			{
				return _maxDecimalPlaces;
			}
			set
			{
                _maxDecimalPlaces = value;

                ChangeNumberInputType();

                // The filter is built once here, so changing MaxLengthBeforeDecimalPlaces later
                // has no effect until MaxDecimalPlaces is set again. A non-numeric field gets an
                // empty filter list instead.
                SetFilters(InputType.HasFlag(InputTypes.ClassNumber) ? new IInputFilter[] { new DecimalTextInputFilter(_maxDecimalPlaces, MaxLengthBeforeDecimalPlaces) } : new IInputFilter[] { });
			}
		}

		public string OnFocusAutomaticText
		{
			get
			{
				return _onFocusAutomaticText;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
                    _onFocusAutomaticText = "";
					return;
				}

				try
				{
                    // A parseable integer is stored negated, so "5" becomes "-5" and "-5" becomes
                    // "5". Text that fails to parse, such as "1.5", is stored unchanged.
                    _onFocusAutomaticText = (Int32.Parse(value) * -1).ToString();
				}
				catch (Exception)
				{
                    _onFocusAutomaticText = value;
				}
			}
		}

		public override InputTypes InputType
		{
			get
			{
				return base.InputType;
			}
			set
			{
				// The base setter is skipped when the value is unchanged, but the key-listener
				// check below still runs.
				if(InputType != value)
				{
					base.InputType = value;
				}
				
				if (value.HasFlag(InputTypes.NumberFlagDecimal) && 
				    !(KeyListener is CustomDigitsKeyListener))
				{
					var keyListener = new CustomDigitsKeyListener(value);
					KeyListener = keyListener;
				}
			}
		}

		protected DecimalEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			Initialize();
		}

		public DecimalEditText (Context context) : base (context)
		{
			Initialize();
		}

		public DecimalEditText (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize();
		}

		public DecimalEditText (Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		private void Initialize()
		{
			_inputManager = (InputMethodManager)Context.GetSystemService (Context.InputMethodService);

			FocusChange += (sender, args) =>
			{
				if (args.HasFocus)
				{
					// The automatic text is applied only on the first focus since the last blur,
					// and only when the text is "0" or not an integer. For example, an empty field
					// with automatic text "-5" gets "-5", with the cursor at the end.
					if (!string.IsNullOrEmpty(OnFocusAutomaticText) && _firstFocus)
					{
						int value;
						if (Text.Equals("0") || !Int32.TryParse(Text, out value))
						{
							_firstFocus = false;
							Text = OnFocusAutomaticText;
							SetSelection(Text.Length);

                            if(_inputManager != null)
							{
								_inputManager.ShowSoftInput(this, ShowFlags.Implicit);
							}

							return;
						}
					}

					// For a negative value, the selection starts at index 1 so that typing
					// replaces the digits but keeps the minus sign.
					if (Text?.StartsWith("-") ?? false)
					{
						SetSelection(1, Text.Length);
					}
				}
				else
				{
					if (!string.IsNullOrEmpty(OnFocusAutomaticText))
					{
						int value;
						// While automatic text is in use, any text that does not parse as an
						// integer on blur, such as "", "-" or "1.5", becomes "0".
						if (!Int32.TryParse(Text, out value))
						{
						    Text = "0";
						}
					}

					RemoveTooManyDecimalSeparators();
					// Resetting this flag re-arms the automatic text for the next focus.
					_firstFocus = true;
				}
			};
		}

		protected override void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter)
		{
			base.OnTextChanged(text, start, lengthBefore, lengthAfter);

			CorrectDecimalSeparatorIfNeeded(text);
		}

		private void CorrectDecimalSeparatorIfNeeded(Java.Lang.ICharSequence text)
		{
			if (InputType.HasFlag(InputTypes.NumberFlagDecimal))
			{
				if (text.Length() > 0)
				{
					var invariant = CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator[0];
					var currentCulture = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];

					// The replacement happens only when the culture's separator differs from the
					// invariant one and the text contains a '.' that is not its last character.
					// Under a ',' culture, "1.5" becomes "1,5", while "1." is left alone until
					// more is typed.
					if (invariant != currentCulture && 
						text.ToString().Contains(invariant) && 
						text.CharAt(text.Length() - 1) != invariant)
					{
						// Setting Text calls OnTextChanged again, but no '.' remains, so the
						// recursion stops. Both separators are one character, so the saved
						// selection end is still a valid cursor position.
						var selectionEnd = SelectionEnd;
						Text = text.ToString().Replace(CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator[0], CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]);
						SetSelection(selectionEnd);
					}
				}
			}
		}

		private void RemoveTooManyDecimalSeparators()
		{
			if (InputType.HasFlag(InputTypes.NumberFlagDecimal) && !string.IsNullOrEmpty(Text))
			{
				char[] decimalChars = { ',', '.' };
				// Both ',' and '.' are counted regardless of culture, and only the first one is
				// kept; for example "1,2.3" becomes "1,23".
				int count = Text.Count(c => decimalChars.Contains(c));

				if (count > 1)
				{
					var builder = new System.Text.StringBuilder("", Text.Length - (count - 1));
					bool found = false;
					foreach (var c in Text)
					{
						if (decimalChars.Contains(c))
						{
							if (!found)
							{
								found = true;
								builder.Append(c);
							}
						}
						else
						{
							builder.Append(c);
						}
					}
					Text = builder.ToString();
				}
			}
		}

		private void ChangeNumberInputType()
		{
            // A field whose input type is not numeric keeps its current input type.
            if(!InputType.HasFlag(InputTypes.ClassNumber))
			{
                return;
			}

            var inputType = MaxDecimalPlaces > 0 ? InputTypes.ClassNumber | InputTypes.NumberFlagDecimal : InputTypes.ClassNumber;

			if (AllowNegativeValue)
			{
                inputType = inputType | InputTypes.NumberFlagSigned;
			}

            // Assigning through the overridden setter also installs the custom key listener when
            // the decimal flag is set.
            InputType = inputType;
		}

		public bool OnKey(View v, Keycode keyCode, KeyEvent e)
		{
			System.Console.WriteLine("OnKey: " + keyCode.ToString());
			return false;
		}
	}
}
