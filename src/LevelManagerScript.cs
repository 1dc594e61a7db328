using UnityEngine;

public class LevelManagerScript : MonoBehaviour
{
    // The level chosen in the level menu; the game scene reads it when it loads.
    public static int Lvlno = 1;
}
