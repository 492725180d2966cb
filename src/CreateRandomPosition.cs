/*
 * Runs one round's outcome. After 3 s it spawns createPrefab at a random point, while a coroutine
 * waits for a graded click, shows the fast, just or srow panel for 2 s, waits 4 s more and reloads
 * SampleGame1. A sceneLoaded handler is added just before each reload; once the new scene has
 * loaded, it stores Result_Flag in ScoreScript and may add to Enemy_Score.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreateRandomPosition : MonoBehaviour
{
    [SerializeField]
    [Tooltip("生成するGameObject")]
    private GameObject createPrefab;

    [SerializeField]
    [Tooltip("生成する範囲A")]
    private Transform rangeA;

    [SerializeField]
    [Tooltip("生成する範囲B")]
    private Transform rangeB;

    TextMeshProUGUI _fastText;
    TextMeshProUGUI _justText;
    TextMeshProUGUI _srowText;

    [SerializeField]
    GameObject _fast;
    [SerializeField]
    GameObject _just;
    [SerializeField]
    GameObject _srow;


    public bool resultFlag;
    public int _buttonResult;
    public GameObject obj2;
    int _count;
    public int Result_Flag;
    void Start()
    {
        StartCoroutine(resultDisplay());

        
        //ここからランダムな場所にオブジェクト生成


        //最初ののコルーチン
        StartCoroutine(Random_Pos());
       
        _count = Goul_Manager.Score;
    }
    private void Update()
    {
    }

    ///2回目以降のコルーチン内で使用する場合は返り値が必要
    IEnumerator resultDisplay()
    {
        // Each pass polls once per frame until resultFlag is raised, and ButtonScript.OnClick sets
        // that flag in the same call as _buttonResult. A code other than 1–3 only clears the flag,
        // and the loop goes back to waiting.
        while (true)
        {
            while (true)
            {
                //resultFlagが立ったらループを抜ける
                if (resultFlag) break;

                //処理を一旦キリの良いところまで実行する
                yield return null;
            }
            switch(_buttonResult)
            {
                // Result codes map to Result_Flag as 1 → 2, 2 → 1 and 3 → 2.
                case 1:
                    _fast.SetActive(true);
                    yield return new WaitForSeconds(2f);
                    _fast.SetActive(false);
                    //4秒休憩する
                    yield return new WaitForSeconds(4f);
                    Result_Flag = 2;
                    SceneManager.sceneLoaded += GameScene_Loded;
                    SceneManager.LoadScene("SampleGame1");
                    break;

                case 2:
                    _just.SetActive(true);
                    yield return new WaitForSeconds(2f);
                    _just.SetActive(false);
                    //4秒休憩する
                    yield return new WaitForSeconds(4f);
                    Result_Flag = 1;
                    SceneManager.sceneLoaded += GameScene_Loded;
                    SceneManager.LoadScene("SampleGame1");
                    break;

                case 3:
                    _srow.SetActive(true);
                    yield return new WaitForSeconds(2f);
                    _srow.SetActive(false);
                    //4秒休憩する
                    yield return new WaitForSeconds(4f);
                    Result_Flag = 2;
                    SceneManager.sceneLoaded += GameScene_Loded;
                    SceneManager.LoadScene("SampleGame1");
                    break;
            }
            resultFlag = false;
        }
    }

    IEnumerator Random_Pos()
    {
        yield return new WaitForSeconds(3f);
        // Each axis is drawn on its own between the two corner transforms, so the prefab can land
        // anywhere inside their box. It is parented under obj2.
        float x = UnityEngine.Random.Range(rangeA.position.x, rangeB.position.x);
        float y = UnityEngine.Random.Range(rangeA.position.y, rangeB.position.y);
        float z = UnityEngine.Random.Range(rangeA.position.z, rangeB.position.z);
        //生成する
        Instantiate(createPrefab, new Vector3(x, y, z), createPrefab.transform.rotation, obj2.transform);
    }

    private void GameScene_Loded(Scene next, LoadSceneMode mode)
    {
        // _count comes from Goul_Manager.Score in Start, so this writes the slot after
        // ButtonScript's _count + 4. Removing the handler here limits it to one run per
        // subscription.
        ScoreScript._resultFlag[_count + 5] = Result_Flag;
        if(Result_Flag == 2)
        {
            ScoreScript.Enemy_Score++;
        }
        SceneManager.sceneLoaded -= GameScene_Loded;
    }
}
