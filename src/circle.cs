/*
 * Shrinks the object evenly on all axes, starting from its x scale and losing Scale_Speed per
 * frame, then destroys it. Starting from 1 at 0.001, this takes 1000 frames, or about 17 s at 60
 * fps. Scale_Speed is static, so changing it affects every circle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UIElements;

public class circle : MonoBehaviour
{
    [SerializeField]
    float scale_x;
    [SerializeField]
    float scale_y;
    public static float Scale_Speed = 0.001f;

    void Start()
    {
        scale_x = this.transform.localScale.x;
        scale_y = this.transform.localScale.y;
        // コルーチンを開始する
        StartCoroutine("ScaleDown");

    }

    private IEnumerator ScaleDown()
    {
        // スケールを0まで減らしていく
        for (float i = scale_x; i > 0; i -= Scale_Speed)
        {
            transform.localScale = new Vector3(i, i, i);
            yield return null;
        }

        // ついでにオブジェクトを破棄
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
