/*
 * Turns keyboard input into player commands each frame: arrow keys move and turn the player, and
 * other keys open a text field whose word, on Return, is launched at every tracked target.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlManager : MonoBehaviour
{

    public GameObject inputUI;
    public Text TextUI;
    public string playerText;

    public PlayerController player;

    // Start is called before the first frame update
    void Start()
    {
        SetUp();
    }

    void SetUp()
    {
        DisplayInput(false);
    }

    // Update is called once per frame
    void Update()
    {
        HandleInput();
    }

    void HandleInput()
    {
        // Opposite keys cancel, so left plus right gives zero; two perpendicular keys give a
        // vector of length about 1.41, which MoveTowards does not shorten.
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.DownArrow))
        {
            Vector3 dir = Vector3.zero;
            DisplayInput(false);
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                dir += Vector3.left;
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                dir += Vector3.right;
            }
            if (Input.GetKey(KeyCode.UpArrow))
            {
                dir += Vector3.forward;
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                dir += Vector3.back;
            }
            player.MoveTowards(dir);
            player.RotateTowards(dir);
            player.ChangeState(player.Walking);
        }
        else
        {
            // Return also counts as anyKeyDown, so with empty text it opens the field instead.
            if (Input.GetKeyDown(KeyCode.Return) && TextUI.text != string.Empty)
            {            
                player.ChangeState(player.Attacking);

                player.playerText = TextUI.text;
                player.CreateWordAttack();
                // Cleared after spawning, since each WordAttack has already received the text in
                // Setup.
                player.playerText = string.Empty;

                inputUI.GetComponent<InputField>().Select();
                inputUI.GetComponent<InputField>().text = string.Empty;
                
                DisplayInput(false);
            }
            else if (Input.anyKeyDown)
            {            
                inputUI.GetComponent<InputField>().ActivateInputField();
                DisplayInput(true);
            }
            // This runs on every frame without arrow keys, including the frame that just set
            // Attacking, so FixedUpdate then sees Idle.
            player.ChangeState(player.Idle);
        }
        
    }

    public void DisplayInput(bool show)
    {
        inputUI.SetActive(show);
    }
}
