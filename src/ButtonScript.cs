/*
 * A timed tap target. It counts the seconds since it appeared, and a click grades that time into
 * result code 1, 2 or 3. The click hands the code to the CreateRandomPosition component on
 * KeePer_Canvas by setting _buttonResult and raising resultFlag, and it writes a flag into
 * ScoreScript._resultFlag at _count + 4. The object then destroys itself and _circle. If it is
 * left unclicked past life_time, it destroys itself and spawns the srow prefab.
 */
using TMPro;
using UnityEngine;

public class ButtonScript : MonoBehaviour
{
    public float life_time = 4;
    public float fast_2 = 1.5f;
    public float just_1 = 3f;
    public float srow_1 = 4.5f;

    private float time;
    [SerializeField]
    private GameObject _circle;

    [SerializeField]
    private GameObject _canvas;

    public static int Save_Count;
    int _count;
    [SerializeField]
    GameObject fast;
    [SerializeField]
    GameObject just;
    [SerializeField]
    GameObject srow;
    public float fast_1;
    // Start is called before the first frame update
    void Start()
    {
        time = 0f;
        _canvas = GameObject.Find("KeePer_Canvas");
        _count = Goul_Manager.Score;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        // Demo.Snack_3 is static and is set in the roulette scene. Here it moves the second-grade
        // window from 1.5–3 s to 1–3.5 s.
        if (Demo.Snack_3) 
        {
            fast_2 = 1;
            just_1 = 3.5f;
            srow_1 = 4.5f;
        }
        
        if(time > life_time)
        {
            Debug.Log("srow");
            Destroy(this.gameObject);
            // Destroy only takes effect at the end of the frame, so the Instantiate below still
            // runs.
            if (srow)
            {
                Instantiate(srow, this.transform.position, this.transform.rotation);
            }
        }
    }

    public void OnClick()
    {
        
        //クリック成功時の処理
        _canvas.GetComponent<CreateRandomPosition>().resultFlag = true;
        // With the defaults and fast_1 at 0, a click at 2.0 s passes 1.5 < 2.0 < 3 and takes the
        // second branch. A click at or before fast_1 matches no branch, so _buttonResult keeps its
        // earlier value.
        if (time > fast_1 && time < fast_2)
        {
            Debug.Log("fast");
            //クリック結果をCreateRandomPositionに渡す
            _canvas.GetComponent<CreateRandomPosition>()._buttonResult = 1;
            ScoreScript._resultFlag[_count + 4] = 1;
        }
        else if (time > fast_2 && time < just_1)
        {
            Debug.Log("just");
            _canvas.GetComponent<CreateRandomPosition>()._buttonResult = 2;
            ButtonScript.Save_Count++;
            ScoreScript._resultFlag[_count + 4] = 2;
        }
        else if (time > just_1 && time < srow_1)
        {
            Debug.Log("srow");
            _canvas.GetComponent<CreateRandomPosition>()._buttonResult = 3;
            ScoreScript._resultFlag[_count + 4] = 1;
        }
        else if (srow_1 < time)
        {
            _canvas.GetComponent<CreateRandomPosition>()._buttonResult = 3;
            ScoreScript._resultFlag[_count + 4] = 1;

        }
            Destroy(this.gameObject);
        Destroy(_circle);
       
    }
}
