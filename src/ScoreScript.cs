using UnityEngine;

/// <summary>
/// Result slots of the rounds and both scores. They are static, so they outlive scene loads.
/// </summary>
public class ScoreScript : MonoBehaviour
{
    public static int[] _resultFlag = new int[10];
    public static int Player_Score;
    public static int Enemy_Score;
}
