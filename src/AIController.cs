/*
 * Picks seek or patrol each frame by distance to the target, runs that behaviour's Update itself,
 * and aims the look-at component at what it is moving toward.
 */
using UnityEngine;

public class AIController : MonoBehaviour
{
    public Transform target;
    [SerializeField] float distanceBeforeSeek;
    [SerializeField] AIPatrol patrolBehaviour;
    [SerializeField] AISeek seekBehaviour;
    [SerializeField] LookTowardsComponent lookTowardsBehaviour;

    // Start is called before the first frame update
    void Start()
    {
        // Both are disabled so the engine skips their own Update; only this controller calls them,
        // once per frame.
        patrolBehaviour.enabled = false;
        seekBehaviour.enabled = false;
        seekBehaviour.target = target;
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(target.position, transform.position) <= distanceBeforeSeek)
        {
            seekBehaviour.Update();
            lookTowardsBehaviour.target = target;
        }
        else
        {
            patrolBehaviour.Update();
            lookTowardsBehaviour.target = patrolBehaviour.GetCurrentPoint();
        }
        
    }
}
