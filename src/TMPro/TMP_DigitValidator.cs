/*
 * Input-field validator that takes only the digits 0 to 9, appends each one to the text itself and
 * moves the caret past it.
 */
using System;


namespace TMPro
{
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        /// <summary>
        /// Custom text input validation function for numeric input (Integer).
        /// </summary>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Check if input character is a numeric character.
            if (ch >= '0' && ch <= '9')
            {
                // Append validated input character to the current text.
                text += ch;
                pos += 1;
                return ch;
            }

            // A non-digit leaves the text unchanged and returns zero.
            return (char)0;
        }
    }
}
