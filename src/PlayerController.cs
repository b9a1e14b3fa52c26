/*
 * Runs the player as a delegate-based state machine: FixedUpdate calls the current state method
 * each physics step, and ChangeState swaps it and raises a flag so the new state does its entry
 * work once. Movement and turning are set from outside, the animation blend follows animValue, and
 * CreateWordAttack spawns one projectile per tracked target.
 */
using UnityEngine;
public enum Player_Direction { Left, Right, Forward, Back }
public class PlayerController : MonoBehaviour
{
    [Header("Important")]
    public Rigidbody rb;
    public WordManager wordManager;
    public WordComponent wordCheck;

    [Space(10)]
    [Header("State Info")]
    public playerState currentState;
    public string stateName;
    public bool stateChanged;
    /// <summary>
    /// Any parameterless void method fits, so Idle, Walking and Attacking can be stored directly as
    /// states.
    /// </summary>
    public delegate void playerState();

    [Space(10)]
    [Header("Unit Info")]
    public float playerSpeed;

    [Space(10)]
    [Header("Word Info")]
    public GameObject wordAttackPrefab;    
    public string playerText;

    [Space(10)]
    [Header("Animation Info")]
    public GameObject model;
    public Animator anim;
    public float animValue;
    
    public Vector3 direction = Vector3.zero;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        SetUp();
    }

    public virtual void SetUp()
    {
        currentState = Idle;
    }

    // Update is called once per frame
    void Update()
    {    
        anim.SetFloat("Blend", animValue);
    }

    private void FixedUpdate()
    {        
        if (currentState != null)
        {
            currentState();
            // The name of the active delegate's method, for display, for example "Walking".
            stateName = currentState.Method.Name;
        }
    }

    public void Idle()
    {
        // ChangeState is called on every input frame, so this entry block reruns after each such
        // call, not only on a real change of state.
        if (stateChanged)
        {
            animValue = 0.3f;
            rb.velocity = Vector3.zero;
            stateChanged = false;
        }
    }
    public void Walking()
    {
        if (stateChanged)
        {
            animValue = 0;
            stateChanged = false;
        }
    }
    public void Attacking()
    {
        if (stateChanged)
        {
            stateChanged = false;
        }
    }

    public void GetInput()
    {

    }
    public void MoveTowards(Vector3 dir)
    {
        // Units per second; the physics step scales it by the frame time.
        rb.velocity = dir * playerSpeed;
    }
    public void RotateTowards(Vector3 dir)
    {
        // Turns at most 10 radians per second toward dir.
        Vector3 newDir = Vector3.RotateTowards(transform.forward, dir, 10 * Time.deltaTime, 0.0f);
        transform.rotation = Quaternion.LookRotation(newDir);
    }

    public void CreateWordAttack()
    {        
        // With an empty target list, nothing is spawned.
        for (int i = 0; i < wordManager.targetList.Count; i++)
        {
            GameObject inst = Instantiate(wordAttackPrefab, transform.position, Quaternion.identity);            
            inst.GetComponent<WordAttack>().Setup(playerText, wordManager.targetList[i], wordManager);
        }
    }

    public void ChangeState(playerState state)
    {        
        stateChanged = true;
        currentState = state;
    }
}
