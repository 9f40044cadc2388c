/*
 * A stand-in for TextMesh Pro (TMPro), not the package: texts, the dropdown's value and the base of
 * the input validators.
 */
namespace TMPro
{
    public abstract class TMP_Text : UnityEngine.Component
    {
        public string text;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_Dropdown : UnityEngine.Component
    {
        public int value;
    }

    public abstract class TMP_InputValidator
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
