/*
 * Holds integer health capped at max; only Increase and SetCurrent clamp, so Decrease can push
 * current below zero, which IsDead counts as dead.
 */
using UnityEngine;

public class HealthComponent : MonoBehaviour
{
    [SerializeField]
    int current;
    [SerializeField]
    int max;
    public float GetFraction()
    {
        // current is cast first, so 3 of 4 gives 0.75 rather than 0; max of zero gives
        // infinity or NaN.
        return (float)current/max;
    }
    public bool IsDead()
    {
        return current <= 0;
    }

    public void Increase(int value)
    {
        current += value;
        current = (current > max)? max: current;
    }
    public void Decrease(int value)
    {
        current -= value;
    }

    public void SetCurrent(int value)
    {
        current = value;
        current = (current > max) ? max : current;
    }

    public void SetMax(int value, bool adjust=false)
    {
        if (adjust)
        {
            // Keeps the same ratio: with current 3 of 4 this gives 0.75, and SetMax(10, true) then
            // sets current to 7, because the cast truncates 7.5.
            float f = GetFraction();
            max = value;
            current = (int)(f * max);
        }
        else
        {
            max = value;
        }
    }
}
