using UnityEngine;

public class Glob : MonoBehaviour
{
    // Sound on (true) or off.
    public static bool vs = true;
}
