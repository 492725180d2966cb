/*
 * Receives UI pointer clicks on this object through the event system and writes a log message for
 * each one.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SnackOnClick : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    GameObject panel;

    [SerializeField]
    GameObject pngwing;

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("押されたよ");
    }
}
