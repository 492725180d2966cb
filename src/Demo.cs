/*
 * Runs the roulette scene. The spin button spins the picker wheel, and the result shows a popup;
 * depending on its Amount, it may set one of three static Snack flags and show a matching canvas.
 * Four seconds later SampleGame1 loads, and a one-shot sceneLoaded handler zeroes the shared
 * scores. The flags survive the load: Snack_1 halves the cursor speed, Snack_2 halves the gauge
 * fill rate and Snack_3 shifts ButtonScript's timing windows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using EasyUI.PickerWheelUI;

public class Demo : MonoBehaviour
{
    public PopupText popUpTextController;
    public PopupText popUpImageController;

    [SerializeField]
    private PickerWheel pickerWheel;

    [SerializeField]
    private Button uiSpinButton;

    [SerializeField]
    private TMP_Text uiSpinButtonText;
    bool Swich_scene;
    
    [SerializeField]
    GameObject Slober_Canvas;

    [SerializeField]
    GameObject Fettine_Canvas;

    [SerializeField] 
    GameObject Alfot_Canvas;

    public static bool Snack_1;
    public static bool Snack_2;
    public static bool Snack_3;

    public AudioClip Audio_Clip;
    AudioSource Audio_Source;

    // Start is called before the first frame update
    void Start()
    {
        // Static flags persist across scenes, so they are cleared each time this scene starts.
        Snack_1 = false;
        Snack_2 = false;
        Snack_3 = false;
        Audio_Source = GetComponent<AudioSource>();

        uiSpinButton.onClick.AddListener(() =>
        {
            pickerWheel.OnSpinStart(() => Debug.Log("Spin start..."));

            // Amounts other than 10, 20 or 30 set no flag but still trigger the scene switch.
            pickerWheel.OnSpinEnd((wheelPiece) =>
            {
                popUpTextController.popUpText.text = wheelPiece.Label;
                popUpTextController.popUpText.gameObject.SetActive(true);
                popUpImageController.popUpImage.gameObject.SetActive(true);
                if (wheelPiece.Amount == 10)
                {
                    Snack_1 = true;
                    Fettine_Canvas.SetActive(true);
                    Audio_Source.PlayOneShot(Audio_Clip);
                }
                if (wheelPiece.Amount == 20)
                {
                    Snack_2 = true;
                    Alfot_Canvas.SetActive(true);
                    Audio_Source.PlayOneShot(Audio_Clip);
                }
                if (wheelPiece.Amount == 30)
                {
                    Snack_3 = true;
                    Slober_Canvas.SetActive(true);
                    Audio_Source.PlayOneShot(Audio_Clip);
                }
                Swich_scene = true;
            });
            pickerWheel.Spin();
        });

    }

    // Update is called once per frame
    void Update()
    {
        popUpTextController.StartFadeIn();
        popUpImageController.StartFadeIn();
        if (Swich_scene) 
        {
            StartCoroutine(Swich_Scene());
        }
        // Clears the first ten result slots on every frame while this scene is active.
        for(int a = 0; a < 10; a ++)
        {
            ScoreScript._resultFlag[a] = 0;
        }
    }

    IEnumerator Swich_Scene()
    {
        yield return new WaitForSeconds(4f);
        SceneManager.sceneLoaded += GameScene_Loded;
        SceneManager.LoadScene("SampleGame1");
    }
    private void GameScene_Loded(Scene next, LoadSceneMode mode)
    {
        // Runs once SampleGame1 has loaded, then unsubscribes so that later loads leave the
        // counters alone.
        Goul_Manager.Score = 0;
        ButtonScript.Save_Count = 0;
        ScoreScript.Player_Score = 0;
        ScoreScript.Enemy_Score = 0;
        SceneManager.sceneLoaded -= GameScene_Loded;
    }

}
