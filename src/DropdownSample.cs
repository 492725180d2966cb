/*
 * On a button click, writes both dropdowns' selected indices to text, for example "Selected
 * values:" followed by "0 - 2" on the next line. It shows an error text when the placeholder
 * dropdown's value is -1 or less.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DropdownSample : MonoBehaviour
{
    [SerializeField]
    TextMeshProUGUI text;
    [SerializeField]
    TMP_Dropdown dropdownWithoutPlaceholder;
    [SerializeField]
    TMP_Dropdown dropdownWithPlaceholder;

    public void OnButtonClick()
    {

        text.text = dropdownWithPlaceholder.value > -1 ?
            "Selected values:\n" +
            dropdownWithoutPlaceholder.value.ToString() + " - " +
            dropdownWithPlaceholder.value.ToString() :
            "Error: Please make a selection";
    }
}
