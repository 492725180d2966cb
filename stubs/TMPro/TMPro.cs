// Stand-in for TextMeshPro: text, input field and dropdown, without rendering.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Component
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_InputField : Component
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        public string text = "";
        public OnValidateInput onValidateInput;

        /// <summary>The host types: each character goes through onValidateInput, and '\0' rejects it.</summary>
        public void Type(string characters)
        {
            foreach (var character in characters)
            {
                var added = onValidateInput == null ? character : onValidateInput(text, text.Length, character);
                if (added != '\0') text += added;
            }
        }
    }

    public class TMP_Dropdown : Component
    {
        public int value;
    }
}
