using UnityEngine;

/// <summary>
/// Positions set in the scene: the letter tiles for a four- or five-letter set, and the answer
/// boxes of each length.
/// </summary>
public class BottomPos : MonoBehaviour
{
    public Vector2[] ButtomLatterPosFour;
    public Vector2[] ButtomLatterPosFive;
    public Vector3[] TopTwoBGBoxPos;
    public Vector3[] TopThreeBGBoxPos;
    public Vector3[] TopFourBGBoxPos;
}
