using UnityEngine;

/// <summary>
/// The ball. PowerGauge_Controller sets its speed from the stopped gauge.
/// </summary>
public class player : MonoBehaviour
{
    public float speed;
}
