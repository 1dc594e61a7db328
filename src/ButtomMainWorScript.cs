using UnityEngine;

public class ButtomMainWorScript : MonoBehaviour
{
    // Set while the tile is used in the current trace.
    public bool ischk;
}
