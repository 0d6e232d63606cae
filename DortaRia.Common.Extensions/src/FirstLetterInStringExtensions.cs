/*
 * Finds the first letter in a string and returns it as a one-character string, uppercased when
 * requested.
 */
using System;


namespace DortaRia.Common.Extensions
{
    public static class FirstLetterInStringExtensions
    {


        public static string GetFirstLetterInString(this string str, bool upperCase)
        {
            foreach (char c in str)
            {
                if (char.IsLetter(c))
                {
                    if (!upperCase)
                    {
                        return new string(c, 1);
                    }
                    return new string(c, 1).ToUpper();
                }
            }
            // Reached for an empty string or one without letters, such as "123".
            return "?";
        }


    }
}
