/*
 * Acts as a typed-word projectile: Setup normalizes the text, sets its word from it and starts a
 * random delay, after which Update flies it toward its one target, and a hit on that target
 * destroys the enemy when the words rhyme.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WordAttack : MonoBehaviour
{
    public TextMesh textObject;
    public GameObject enemyTarget;
    public GameObject displayText;
    public WordManager wordManager;
    public bool isFlying;
    public float flySpeed;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isFlying)
        {
            if (enemyTarget != null)
                transform.position = Vector3.MoveTowards(transform.position, enemyTarget.transform.position, flySpeed * Time.deltaTime);
            else
                Destroy(gameObject);
        }
        
    }
    public void Setup(string text, GameObject target, WordManager wmRef)
    {
        // Text must be non-empty, since text[0] is read; "bAD" becomes "Bad", the casing the enum
        // names use.
        text = text.ToLower();
        string modInput = string.Empty;
        modInput += char.ToUpper(text[0]);
        for (int i = 1; i < text.Length; i++)
        {
            modInput += text[i];
        }

        wordManager = wmRef;
        textObject.text = modInput;
        enemyTarget = target;
        displayText.GetComponent<TextMesh>().text = modInput;
                
        // The name check is case-sensitive; an unknown word leaves the component's word as it was.
        if (Enum.IsDefined(typeof(HardCodedWord), modInput))
            GetComponent<WordComponent>().word = (HardCodedWord)Enum.Parse(typeof(HardCodedWord), modInput);

        isFlying = false;
        StartCoroutine("WaitToFly");
    }

    public void GetWord(string i)
    {

    }

    IEnumerator WaitToFly()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.4f, 1.2f));
        isFlying = true;
    }

    public void OnTriggerEnter(Collider coll)
    {        
        // Other colliders are ignored; the attack is destroyed on hitting its target whether or
        // not the words rhyme.
        if (coll.gameObject == enemyTarget)
        {
            if (enemyTarget.GetComponent<WordComponent>().IsRhyme(GetComponent<WordComponent>().word))
            {
                wordManager.targetList.Remove(enemyTarget);
                enemyTarget.GetComponent<WordEnemy>().DestroyOwner();
            }
            Destroy(gameObject);
        }
    }
}
