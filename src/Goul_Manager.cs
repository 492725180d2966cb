using UnityEngine;

/// <summary>
/// Holds the round index, which the keeper and the gauge read in Start and Demo resets.
/// </summary>
public class Goul_Manager : MonoBehaviour
{
    public static int Score;
}
