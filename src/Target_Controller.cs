/*
 * On start, resets the elapsed time to 0 and caches the attached AudioSource. Update does no
 * per-frame work.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class Target_Controller : MonoBehaviour
{
    [SerializeField]
    private float Smal_time = 0.001f;
    public float life_time = 4;
    public float time;
    [SerializeField]
    private GameObject _Circle;
    private float distance;
    Vector3 vec3;
    Vector3 _mousePos;
    public AudioClip _SucessSound;
    AudioSource _Source;


    void Start()
    {
        time = 0f;
        _Source = GetComponent<AudioSource>();    
    }


    void Update()
    {

    }
}
