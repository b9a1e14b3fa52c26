using System.Collections.Generic;
using UnityEngine;

public class WordManager : MonoBehaviour
{
    public GameObject wordPreFab; // Reference to the PreFab Asset
    public List<GameObject> targetList = new List<GameObject>(); // List of all valid targets
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Adds a target to a list of valid targets if it is not on the list already
    /// </summary>
    /// <param name="target">Target to be added</param>
public void AddTarget(GameObject target){
        // Contains is a linear scan, so adding costs time proportional to the list size; the check
        // keeps each target listed once, which lets a single Remove clear it.
        if(targetList.Contains(target))return;
        targetList.Add(target);
    }

    /// <summary>
    /// Removes a valid target from a list 
    /// </summary>
    /// <param name="target">Target to be removed</param>
    public void RemoveTarget(GameObject target){
        // Removing a target that is not listed, or null, leaves the list unchanged.
        targetList.Remove(target);
    }
    
}
