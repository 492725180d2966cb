/*
 * Filters typing in the TextMeshPro input field on the same object so that only letters get
 * through, shown in upper case.
 */
using TMPro;
using UnityEngine;

namespace _01_Demo.Scripts
{
  public class InputValidator : MonoBehaviour
  {
    private TMP_InputField _inputField;

    private void Awake()
    {
      _inputField = GetComponent<TMP_InputField>();
      _inputField.onValidateInput += OnValidateInput;
    }

    private char OnValidateInput(string text, int charIndex, char addedChar)
    {
      // Returning '\0' makes the field reject the character, so digits, spaces and symbols are
      // dropped.
      if (!char.IsLetter(addedChar)) return '\0';

      return char.ToUpper(addedChar);
    }
  }
}
