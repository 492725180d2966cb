/*
 * Slides a UI element by its local position according to stats. A value of 0 snaps it to Out_Pos1,
 * 1 eases it toward In_Pos and 2 eases it toward Out_Pos2. Any other value resets stats to 0 when
 * Loop is set. With Wait set, Change_Stats starts the slide-in 0.6 s after Start.
 */
using UnityEngine;

public class UI_SlidIN : MonoBehaviour
{
    public int stats;
    public bool Loop;
    [SerializeField]
    private bool Wait;
    public Vector3 Out_Pos1;
    public Vector3 In_Pos;
    public Vector3 Out_Pos2;

    private void Start()
    {
        if (Wait)
        {
            // Invoke finds the method by its name, so renaming Change_Stats breaks this call.
            this.Invoke("Change_Stats", 0.6f);
        }
    }

    void Update()
    {
        //初期化
        if (stats == 0)
        {
            if (this.transform.localPosition != Out_Pos1)
            {
            this.transform.localPosition = Out_Pos1;
            }
        }
        else if (stats == 1)
        {
            // Lerp only approaches the target, so the position snaps once it is within 1 unit of it.
            if (Vector3.Distance(this.transform.localPosition, In_Pos) <= 1f)
            {
                this.transform.localPosition = In_Pos;
            }
            else
            {
                // Unscaled time keeps the slide moving while Time.timeScale is 0. Each frame
                // covers 4 × deltaTime of the remaining gap, which is about 6.7% at 60 fps.
                this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, In_Pos, 4 * Time.unscaledDeltaTime);
            }
        }

        else if (stats == 2)
        {
            if (Vector3.Distance(this.transform.localPosition, Out_Pos2) <= 1f)
            {
                this.transform.localPosition = Out_Pos2;
            }
            else
            {
                this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, Out_Pos2, 4 * Time.unscaledDeltaTime);
            }
        }
        else if (Loop)
        {
            stats = 0;
        }
    }

    private void Change_Stats()
    {
        stats = 1;
    }
}
