/*
 * Tracks which word enemies are inside this trigger: entering shows an enemy's word and adds it to
 * the manager's targets, and leaving hides the word and removes the enemy.
 */
using UnityEngine;

public class DetectionRing : MonoBehaviour
{
    public WordManager wordManager;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider coll)
    {
        // Tagged objects are expected to carry a WordEnemy component.
        if (coll.gameObject.CompareTag("EnemyWord"))
        {
            coll.gameObject.GetComponent<WordEnemy>().DisplayText(true);
            wordManager.AddTarget(coll.gameObject);
        }
    }

    public void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.CompareTag("EnemyWord"))
        {
            coll.gameObject.GetComponent<WordEnemy>().DisplayText(false);
            wordManager.RemoveTarget(coll.gameObject);
        }
    }
}
