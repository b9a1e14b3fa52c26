/*
 * Moves along the points array at a fixed speed, snaps onto each point once within one step, then
 * advances to the next point, wrapping from the last back to the first.
 */
using UnityEngine;

public class AIPatrol : MonoBehaviour
{
    public float velocity;
    public Transform[] points;
    int currentPoint;
    public Transform GetCurrentPoint()
    {
        return points[currentPoint];
    }
    // Update is called once per frame
    public void Update()
    {
        Transform t = points[currentPoint];
        // A null entry stops the walk for good, because currentPoint never moves past it.
        if (t == null)
            return;

        Vector3 dir = t.position - transform.position;
        dir.Normalize();

        float dist = velocity * Time.deltaTime;
        transform.position += dir * dist;

        if (Vector3.Distance(transform.position, t.position) <= dist)
        {
            transform.position = t.position;
            if (++currentPoint >= points.Length)
            {
                currentPoint = 0;
            }
        }
    }
}
