/*
 * Pairs a scene object with its word; serializable so it shows in the inspector.
 */
using UnityEngine;

[System.Serializable]
public struct TargetInfo
{
    public GameObject target;
    public HardCodedWord word;

}
