/*
 * Controls a popup made of a text and an image, both hidden at start. StartFadeIn and StartFadeOut
 * fire one named trigger on both animators, and OnFadeOutComplete hides both again. Demo calls
 * StartFadeIn on every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PopupText : MonoBehaviour
{
    public Animator textAnimator;
    public Animator ImageAnimator;
    public TMP_Text popUpText;
    public Image popUpImage;

    public void Start()
    {
        popUpImage.gameObject.SetActive(false);
        popUpText.gameObject.SetActive(false);
    }
    public void StartFadeIn()
    {
        textAnimator.SetTrigger("FadeInTrigger");
        ImageAnimator.SetTrigger("FadeInTrigger");
    }

    public void StartFadeOut()
    {
        textAnimator.SetTrigger("FadeOutTrigger");
        ImageAnimator.SetTrigger("FadeOutTrigger");
    }

    public void OnFadeOutComplete()
    {
        popUpText.gameObject.SetActive(false);
        popUpImage.gameObject.SetActive(false);
    }
}
