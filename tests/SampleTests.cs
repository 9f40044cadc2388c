/*
 * Checks the DropdownSample button handler and two TextMeshPro input validators directly, without
 * Host. The assembly attribute turns off parallel test runs for every test class.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SampleTests
{
    [Fact]
    public void DropdownSampleShowsBothValuesOrAsksForASelection()
    {
        GameObject sample = new GameObject("Sample");
        DropdownSample dropdowns = sample.AddComponent<DropdownSample>();
        TMP_Text text = sample.AddComponent<TextMeshProUGUI>();
        TMP_Dropdown plain = sample.AddComponent<TMP_Dropdown>();
        TMP_Dropdown withPlaceholder = sample.AddComponent<TMP_Dropdown>();
        // Scenes.Set fills the sample's text field and its two dropdown fields by those names.
        Scenes.Set(dropdowns, "text", text);
        Scenes.Set(dropdowns, "dropdownWithoutPlaceholder", plain);
        Scenes.Set(dropdowns, "dropdownWithPlaceholder", withPlaceholder);
        Button button = sample.AddComponent<Button>();
        button.onClick.AddListener(dropdowns.OnButtonClick);

        // A value of -1 on the placeholder dropdown counts as no selection, so the click writes
        // the error.
        withPlaceholder.value = -1;
        button.OnPointerClick(null);
        Assert.Equal("Error: Please make a selection", text.text);
        plain.value = 2;
        withPlaceholder.value = 0;
        button.OnPointerClick(null);
        // With both dropdowns set, the text lists the plain dropdown's value first, then the
        // placeholder dropdown's.
        Assert.Equal("Selected values:\n2 - 0", text.text);
    }

    [Fact]
    public void DigitValidatorAppendsDigitsOnly()
    {
        TMP_InputValidator validator = new TMP_DigitValidator();
        string text = "12";
        int pos = 2;
        // A digit is returned and appended at the caret, which moves on by one; a letter returns
        // char 0 and changes nothing.
        Assert.Equal('3', validator.Validate(ref text, ref pos, '3'));
        Assert.Equal(("123", 3), (text, pos));
        Assert.Equal((char)0, validator.Validate(ref text, ref pos, 'x'));
        Assert.Equal(("123", 3), (text, pos));
    }

    [Fact]
    public void PhoneValidatorFormatsTenDigitsAndStopsAtFourteen()
    {
        TMP_InputValidator validator = new TMP_PhoneNumberValidator();
        string text = "";
        int pos = 0;
        // Ten digits build "(555) 123-4567" with the caret at 14; a further '-' is rejected, and
        // '8' is returned but the full text stays unchanged.
        foreach (char ch in "5551234567")
        {
            validator.Validate(ref text, ref pos, ch);
        }
        Assert.Equal(("(555) 123-4567", 14), (text, pos));
        Assert.Equal((char)0, validator.Validate(ref text, ref pos, '-'));
        Assert.Equal('8', validator.Validate(ref text, ref pos, '8'));
        Assert.Equal("(555) 123-4567", text);
    }
}
