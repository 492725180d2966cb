/*
 * Hides disableAdsButton at start and lets MenuOpen toggle it. check holds whether the button is
 * shown, so each call flips the state.
 */
using NCMB;
using UnityEngine;
using UnityEngine.UI;

public class DisableButton : MonoBehaviour
{
    public Button disableAdsButton;
    bool check;

    void Start()
    {
        disableAdsButton.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void MenuOpen()
    {
        if (!check)
        {
            disableAdsButton.gameObject.SetActive(true);
            check = true;
        }
        else
        {
            disableAdsButton.gameObject.SetActive(false);
            check = false;
        }
    }
}
