using UnityEngine;

/// <summary>
/// Removes its GameObject once timing_time seconds have passed since Start, which is 2 s by
/// default.
/// </summary>
public class Taimingtime : MonoBehaviour
{
    private float time;
    public float timing_time = 2;
    // Start is called before the first frame update
    void Start()
    {
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //クリック判定のタイミングを用意する
        time += Time.deltaTime;
        if(time > timing_time)
        {
            Destroy(this.gameObject);
        }
    }
}
