/*
 * Keeps a fixed pool of maxLines Line objects, made inactive under this object in Start. GetLine
 * takes the next pooled line in turn, sets its ends, width and colour and activates it. GetActive
 * lists the lines whose own active flag is on. Both calls need Start to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out lines from a pool made from linePrefab, so a trace makes no new objects.
/// </summary>
public class LineFactory : MonoBehaviour
{
    public GameObject linePrefab;
    public int maxLines = 20;
    Line[] pooledLines;
    int currentIndex = 0;

    void Start()
    {
        pooledLines = new Line[maxLines];
        for (int i = 0; i < maxLines; i++)
        {
            GameObject line = Instantiate(linePrefab);
            line.transform.SetParent(transform);
            line.SetActive(false);
            pooledLines[i] = line.GetComponent<Line>();
        }
    }

    public Line GetLine(Vector2 start, Vector2 end, float width, Color color)
    {
        Line line = pooledLines[currentIndex];
        // With maxLines 20, the 21st call wraps back to index 0 and reuses the first line,
        // whatever that line still shows.
        currentIndex = (currentIndex + 1) % maxLines;
        line.start = start;
        line.end = end;
        line.width = width;
        line.color = color;
        line.gameObject.SetActive(true);
        return line;
    }

    public List<Line> GetActive()
    {
        List<Line> activeLines = new List<Line>();
        foreach (Line line in pooledLines)
        {
            if (line.gameObject.activeSelf)
            {
                activeLines.Add(line);
            }
        }
        return activeLines;
    }
}
