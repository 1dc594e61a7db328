using UnityEngine;

/// <summary>
/// One segment of a trace, drawn through the LineRenderer on the same object.
/// </summary>
public class Line : MonoBehaviour
{
    public Vector2 start;
    public Vector2 end;
    public float width;
    public Color color;

    void Update()
    {
        LineRenderer lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.SetPosition(0, start);
        lineRenderer.SetPosition(1, end);
        lineRenderer.widthMultiplier = width;
        lineRenderer.startColor = color;
        lineRenderer.endColor = color;
    }
}
