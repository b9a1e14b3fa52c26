/*
 * Turns this object to face target each frame, either gradually or at once, with flags that keep
 * chosen axes from changing.
 */
using UnityEngine;

public class LookTowardsComponent : MonoBehaviour
{
    public Transform target;
    public bool lockX;
    public bool lockY;
    public bool lockZ;
    public bool lerp;
    public float lerpSpeed;
    // Update is called once per frame
    void Update()
    {
        if (lerp)
        {
            // Locked axes drop out of the direction: that component is set to zero.
            Vector3 dir = target.position - transform.position;
            if (lockX)
                dir.x = 0;
            if (lockY)
                dir.y = 0;
            if (lockZ)
                dir.z = 0;
            // Turns at most lerpSpeed radians per second toward dir; the last argument keeps the
            // vector's length unchanged.
            Vector3 newDir = Vector3.RotateTowards(transform.forward, dir, lerpSpeed * Time.deltaTime, 0.0f);
            transform.rotation = Quaternion.LookRotation(newDir);
        }
        else
        {
            // Saved before LookAt so each locked axis can be restored from its pre-turn Euler
            // angle, while the other axes keep LookAt's result.
            Vector3 rotation = transform.rotation.eulerAngles;
            transform.LookAt(target);
            if (lockX)
                transform.rotation = Quaternion.Euler(rotation.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
            if (lockY)
                transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, rotation.y, transform.rotation.eulerAngles.z);
            if (lockZ)
                transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, rotation.z);
        }
    }
}
