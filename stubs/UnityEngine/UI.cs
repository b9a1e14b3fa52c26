// A stand-in for the Unity engine's UI API, not the engine: a text and an input box that takes typed characters.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text = "";
}

public class InputField : MonoBehaviour
{
    public Text textComponent;
    string value = "";
    bool activated;

    // Setting the text shows it in textComponent.
    public string text
    {
        get => value;
        set => textComponent.text = this.value = value;
    }

    public void Select() => activated = true;
    public void ActivateInputField() => activated = true;

    void Update()
    {
        if (activated)
            text += Input.inputString;
    }
}
