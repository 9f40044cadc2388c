/*
 * Turns digits into the form (NNN) NNN-NNNN while they are typed, adding brackets, a space and a
 * dash along the way. Only the current text length matters, not the caret position passed in. Any
 * non-digit is refused with zero.
 */
using System;
using UnityEngine;


namespace TMPro
{
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");
            if (ch < '0' || ch > '9')
                return (char)0;

            int length = text.Length;

            // i runs from 0 up to the text length, but only the case where i equals the length
            // adds text. Every case sets pos, so the last one, case length, decides the caret.
            for (int i = 0; i < length+1; i++)
            {
                switch (i)
                {
                    // Empty text and '5' give "(5" with the caret at 2.
                    case 0:                 // 1st character:  Validate can start with (
                        if (i == length)
                            text += "(" + ch;
                        pos = 2;
                        break;
                    case 1:                 // 2nd character input:  Validated area code (3 digits)
                        if (i == length)
                            text += ch;
                        pos = 2;
                        break;
                    case 2:                 // 3rd character input:  Validated area code (3 digits)
                        if (i == length)
                            text += ch;
                        pos = 3;
                        break;
                    // "(12" plus '3' gives "(123) " with the caret at 6.
                    case 3:                 // 4th character input: Add closing brackets and space
                        if (i == length)
                            text += ch + ") ";
                        pos = 6;
                        break;
                    // These cases fill in a bracket or space the text lacks. "(123" plus '4' gives
                    // "(123) 4", caret 7.
                    case 4:                 // 5th character:  Add missing brackets when adding character to the right of text pos
                        if (i == length)
                            text += ") " + ch;
                        pos = 7;
                        break;
                    case 5:                 // 6th character:  Add missing brackets when adding character to the left of text pos
                        if (i == length)
                            text += " " + ch;
                        pos = 7;
                        break;
                    case 6:                 // 7th character:  Validate prefix (3 digits)
                        if (i == length)
                            text += ch;
                        pos = 7;
                        break;
                    case 7:                 // 8th character:  Validate prefix (3 digits)
                        if (i == length)
                            text += ch;
                        pos = 8;
                        break;
                    // "(123) 45" plus '6' gives "(123) 456-" with the caret at 10.
                    case 8:                 // 9th character:  Validate suffix (4 digits)
                        if (i == length)
                            text += ch + "-";
                        pos = 10;
                        break;
                    case 9:                 // Auto insert Dash
                        if (i == length)
                            text += "-" + ch;
                        pos = 11;
                        break;
                    case 10:                // 10s character:  Validate suffix (4 digits)
                        if (i == length)
                            text += ch;
                        pos = 11;
                        break;
                    case 11:                // 11th character:  Validate suffix (4 digits)
                        if (i == length)
                            text += ch;
                        pos = 12;
                        break;
                    case 12:                // 12th character:  Validate suffix (4 digits)
                        if (i == length)
                            text += ch;
                        pos = 13;
                        break;
                    case 13:                // 13th character
                        if (i == length)
                            text += ch;
                        pos = 14;
                        break;
                    // From a length of 14 on, nothing is appended, but ch is still returned.
                    default:
                        break;
                }
            }

            return ch;
        }
    }
}
