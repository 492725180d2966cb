/*
 * A click on this object's collider zeroes moveSpeed on pngwing's CursorController, shows obj and
 * Choice_text, hides Target_Text and plays sound1. Change_PowerGauge hides obj and Choice_text
 * again.
 */
using UnityEngine;

public class CubTar : MonoBehaviour
{
    public AudioClip sound1;
    AudioSource audioSource;

    [SerializeField]
    GameObject pngwing;
    public GameObject obj;

    [SerializeField]
    GameObject Choice_text;

    [SerializeField]
    GameObject Target_Text;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        
    }

    void OnMouseDown()
    {
        CursorController cursorController = pngwing.GetComponent<CursorController>();

        if (cursorController != null)
        {
            // The cursor's Update keeps running, but each MoveTowards step becomes zero.
            cursorController.moveSpeed *= 0;
        }
        obj.SetActive(true);
        audioSource.PlayOneShot(sound1);
        Choice_text.SetActive(true);
        Target_Text.SetActive(false);
    }
    void Change_PowerGauge()
    {
        obj.SetActive(false);
        Choice_text.SetActive(false);
    }
}
