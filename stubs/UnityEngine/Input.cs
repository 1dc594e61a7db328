// Stand-in for the Unity engine: input that the host sets for each frame, the screen, the camera
// and the 2D point test. Screen and world are one plane here.
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }

    public static class Input
    {
        // Set by the host before each frame.
        public static Vector3 mousePosition;
        public static bool buttonDown, buttonHeld, buttonUp;
        public static KeyCode keyHeld;

        public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
        public static bool GetMouseButton(int button) => button == 0 && buttonHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;
        public static bool GetKey(KeyCode key) => key == keyHeld;
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    // A box of the given size around its object's position.
    public class Collider2D : Behaviour
    {
        public Vector2 size;
    }

    public class RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = SceneHost.Active<Collider2D>().FirstOrDefault(c => c.enabled && System.Math.Abs(origin.x - c.transform.position.x) <= c.size.x / 2
                && System.Math.Abs(origin.y - c.transform.position.y) <= c.size.y / 2)
        };
    }
}
