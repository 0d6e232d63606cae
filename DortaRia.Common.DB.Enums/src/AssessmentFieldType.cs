/*
 * Numbers the kinds of assessment form field; the later names reuse the values of six earlier
 * kinds, so both names compare equal.
 */
namespace DortaRia.Common.DB.Enums;

public enum AssessmentFieldType
{
    Divider = 0,
    SmallText = 1,
    LargeText = 2,
    Number = 3,
    BoolFlag = 4,
    BoolYesNo = 5,
    Option = 6,
    TextOnly = 7,
    Signature = 8,
        // Names the code also uses for these values.
        TextOneLine = SmallText,
        TextLarge = LargeText,
        Checkbox = BoolFlag,
        YesNo = BoolYesNo,
        RadioButton = Option,
        Description = TextOnly,
        /// <summary>
        /// MultipleChoice is the only later name with its own number, 9, the next after Signature.
        /// </summary>
        MultipleChoice = 9,
    }
