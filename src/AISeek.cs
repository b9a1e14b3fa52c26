/*
 * Moves straight toward target at velocity units per second and snaps onto it once the remaining
 * gap is within one frame's step, so it never overshoots.
 */
using UnityEngine;

public class AISeek : MonoBehaviour
{
    public float velocity;
    public Transform target;
    public void Update()
    {
        
        if (target == null)
            return;

        Vector3 dir = target.position - transform.position;
        dir.Normalize();

        float dist = velocity * Time.deltaTime;
        transform.position += dir * dist;

        if (Vector3.Distance(transform.position, target.position) <= dist)
        {
            transform.position = target.position;
        }
    }
}
