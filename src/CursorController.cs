/*
 * Makes a cursor wander. It moves at moveSpeed units per second toward a random point in the box
 * between rangeA and rangeB, and picks a new point once it is within 0.1 units. A click on its
 * collider freezes it, plays sound1, saves its position in isposition and hides Text_.
 */
using UnityEngine;
using UnityEngine.UI;

public class CursorController : MonoBehaviour
{
    public float moveSpeed = 2f;
    public Vector2 moveRangeX;
    public Vector2 moveRangeY;
    private Vector3 initialPosition;
    private Vector3 targetPosition;
    private bool isPaused;

    public Vector3 isposition;

    public AudioClip sound1;
    AudioSource audioSource;

    [SerializeField]
    GameObject obj;

    [SerializeField]
    GameObject Text_;

    [SerializeField]
    [Tooltip("生成する範囲A")]
    private Transform rangeA;

    [SerializeField]
    [Tooltip("生成する範囲B")]
    private Transform rangeB;

    

    void Start()
    {
        initialPosition = transform.position;
        SetRandomTargetPosition();
        audioSource = GetComponent<AudioSource>();
        // Demo.Snack_1 is static and comes from the roulette scene. With it, a speed of 2 becomes
        // 1 unit per second.
        if (Demo.Snack_1) { moveSpeed /= 2; }
    }

    void Update()
    {
        if (!isPaused)
        {
            // 指定された範囲内で自動的に移動
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);

            // MoveTowards never overshoots, so the cursor always ends up inside this 0.1 radius.
            if (Vector3.Distance(transform.position, targetPosition) < 0.1f)
            {
                // 次の目標位置をランダムに設定
                SetRandomTargetPosition();
            }
        }

    }

    void OnMouseDown()
    {
        isPaused = true;
        audioSource.PlayOneShot(sound1);
        isposition = transform.position;
        Text_.SetActive(false);
    }

    void SetRandomTargetPosition()
    {
        //X座標
        float x = UnityEngine.Random.Range(rangeA.position.x, rangeB.position.x);

        //y座標
        float y = UnityEngine.Random.Range(rangeA.position.y, rangeB.position.y);

        //z座標
        float z = UnityEngine.Random.Range(rangeA.position.z, rangeB.position.z);

        targetPosition = new Vector3(x,y,z);

    }

}
