using UnityEngine;

public class WordEnemy : MonoBehaviour
{
    public GameObject displayText;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Range excludes the upper bound, so this picks values 1 to 6, one per word.
        GetComponent<WordComponent>().word = (HardCodedWord)UnityEngine.Random.Range(1, 7);
        displayText.GetComponent<TextMesh>().text = GetComponent<WordComponent>().word.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DisplayText(bool show)
    {
        displayText.SetActive(show);
    }

    public void DestroyOwner()
    {
        // Destroys the parent, so this object must sit under a parent object.
        Destroy(transform.parent.gameObject);
    }
}
