/*
 * Runs the shot power gauge. Until the first left click, the slider bounces between 0 and its max
 * at Power_Value per second. That click freezes it, copies the value as speed onto the player
 * component on Boll_Type and starts the Shoot animation. The chosen shot type decides which method
 * the clip's animation events call.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerGauge_Controller : MonoBehaviour
{
    [SerializeField]
    private Slider Slider_Power;
    [SerializeField]
    private GameObject Boll_Type;
    public Animator anim;
    public AnimationClip clip;
    public float Power_Value;
    public  bool Straight;
    public bool Loop;
    public bool Bound; 
    public float Speed_Power;
    public player player;
    float MaxValue;
    bool isClicked;
    private bool MaxValued;
    int _count;
    int Score_Score;

    [SerializeField]
    private GameObject Text_;
    
    void Start()
    {
        MaxValue = Slider_Power.maxValue;
        // Demo.Snack_2 halves the rate, for example from 100 to 50 per second, which is about 0.83
        // per frame at 60 fps.
        if (Demo.Snack_2) { Power_Value /= 2; }
        Text_.SetActive(true);
        _count = Goul_Manager.Score;
    }
    
    void Update()
    {
        Speed_Power = Slider_Power.value;
        
        if (Input.GetMouseButtonDown(0))
        {
            isClicked = true;
            Text_.SetActive(false);
        }

        if (!isClicked)
        {
            // MaxValued switches to falling at the top and back to rising at 0. The slider clamps
            // its value, so it cannot pass either end.
            if (Slider_Power.value >= MaxValue)
            {
                MaxValued = true;
            }
            if (Slider_Power.value <= 0)
            {
                MaxValued = false;
            }


            if (MaxValued)
            {
                Slider_Power.value = Slider_Power.value - Power_Value * Time.deltaTime;
            }
            else
            {
                Slider_Power.value = Slider_Power.value + Power_Value * Time.deltaTime;
            }
        }

        Speed_Power = Slider_Power.value;

        // Later clicks repeat this block with the frozen value, because isClicked stays true.
        if (Input.GetMouseButtonDown(0))
        {
            Boll_Type.GetComponent<player>().speed = Speed_Power;

            // If several flags are set, the last block wins, so Bound overrides Loop and Loop
            // overrides Straight. Each block assigns the events array back so that the clip takes
            // the new names.
            if (Straight)
            { 
                AnimationEvent[] events = clip.events;
                foreach (AnimationEvent ev in events)
                {
                    ev.functionName = "PlayerShot";
                }
                clip.events = events;
                anim.SetBool("Shoot",true);
            }
            if (Loop)
            {
                AnimationEvent[] events = clip.events;
                foreach (AnimationEvent ev in events)
                {
                    ev.functionName = "LoopShot";
                    Debug.Log(ev.functionName);
                }
                clip.events = events;
                anim.SetBool("Shoot", true);
            }
            if (Bound)
            {
                AnimationEvent[] events = clip.events;
                foreach (AnimationEvent ev in events)
                {
                    ev.functionName = "BounceShot";
                    Debug.Log(ev.functionName);
                }
                clip.events = events;
                anim.SetBool("Shoot", true);
            }
        }
    }
}
