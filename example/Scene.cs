// The host's part: the scene that Unity would load, with the field values that its editor would hold.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    public PlayerController player;
    public WordManager wordManager;
    public InputField box;
    public Camera camera;
    /// <summary>
    /// Creation order: 0 patrols along z 3.5, 1 is the lerping one at z 2.5, and 2 is at z -2.5.
    /// Each entry is the WordEnemy on the word child, not the root.
    /// </summary>
    public List<WordEnemy> enemies = new List<WordEnemy>();

    public Scene()
    {
        // Clearing first means each new Scene, like those the tests build, starts without the
        // objects of the one before. Scripts then run in the order their objects are made below.
        Engine.Clear();
        wordManager = new GameObject("WordManager").AddComponent<WordManager>();
        GameObject body = new GameObject("Player");
        player = body.AddComponent<PlayerController>();
        player.rb = body.AddComponent<Rigidbody>();
        player.anim = body.AddComponent<Animator>();
        player.wordManager = wordManager;
        player.playerSpeed = 5;
        player.wordAttackPrefab = WordAttackPrefab();
        GameObject ring = Child(body, "Ring");
        // As a child, the ring follows the player. Its trigger of 3.5 meets an enemy word's 0.5
        // sphere when their centres are at most 4 apart.
        ring.AddComponent<DetectionRing>().wordManager = wordManager;
        Sphere(ring, 3.5f, true);

        // ControlManager comes first, so a key press opens the box before the box takes the typed character.
        ControlManager controls = new GameObject("Controls").AddComponent<ControlManager>();
        box = new GameObject("InputBox").AddComponent<InputField>();
        // Set before anything writes box.text, whose setter writes through to it.
        box.textComponent = box.gameObject.AddComponent<Text>();
        controls.inputUI = box.gameObject;
        controls.TextUI = box.textComponent;
        controls.player = player;

        CameraFollow follow = new GameObject("Camera").AddComponent<CameraFollow>();
        camera = follow.camera = follow.gameObject.AddComponent<Camera>();
        follow.player = body;

        // Enemy 0 starts at x -6 and patrols to 6; the other two shuttle between x 9 and 11.
        Enemy(false, 3, new Vector3(6, 0, 3.5f), new Vector3(-6, 0, 3.5f));
        Enemy(true, 2, new Vector3(11, 0, 2.5f), new Vector3(9, 0, 2.5f));
        Enemy(false, 2, new Vector3(11, 0, -2.5f), new Vector3(9, 0, -2.5f));
    }

    // Starts on its last point and patrols the points in order.
    void Enemy(bool lerp, float velocity, params Vector3[] points)
    {
        GameObject root = new GameObject("Enemy");
        // Starting on the last point, the first leg heads for point 0, which is also the first
        // look target.
        root.transform.position = points[points.Length - 1];
        AIController ai = root.AddComponent<AIController>();
        ai.target = player.transform;
        AIPatrol patrol = root.AddComponent<AIPatrol>();
        patrol.velocity = velocity;
        // Top-level, not children, so the points stay put while the enemy moves.
        patrol.points = points.Select(p => new GameObject("Point").transform).ToArray();
        for (int i = 0; i < points.Length; i++)
            patrol.points[i].position = points[i];
        AISeek seek = root.AddComponent<AISeek>();
        seek.velocity = 1.5f;
        LookTowardsComponent look = root.AddComponent<LookTowardsComponent>();
        look.target = patrol.points[0];
        look.lerp = lerp;
        look.lerpSpeed = 5;
        look.lockX = !lerp;
        look.lockY = lerp;
        // Filled by name; a name that is no private instance field of AIController makes GetField
        // return null and SetValue throw.
        Set(ai, "distanceBeforeSeek", 2f);
        Set(ai, "patrolBehaviour", patrol);
        Set(ai, "seekBehaviour", seek);
        Set(ai, "lookTowardsBehaviour", look);

        GameObject word = Child(root, "EnemyWord");
        // The sphere is on this child, so trigger messages between it and the ring or an attack go
        // to this child's scripts, not the root's.
        word.tag = "EnemyWord";
        Sphere(word, 0.5f, false);
        word.AddComponent<WordComponent>();
        WordEnemy enemy = word.AddComponent<WordEnemy>();
        enemy.displayText = Child(word, "Text");
        enemy.displayText.AddComponent<TextMesh>();
        enemy.displayText.SetActive(false);
        enemies.Add(enemy);
    }

    // Out of the scene under an inactive holder, so that it neither runs nor collides.
    static GameObject WordAttackPrefab()
    {
        GameObject holder = new GameObject("Prefabs");
        holder.SetActive(false);
        // Instantiate copies the prefab without its holder and keeps the prefab's own activeSelf,
        // so copies run.
        GameObject prefab = Child(holder, "WordAttack");
        WordAttack attack = prefab.AddComponent<WordAttack>();
        attack.displayText = Child(prefab, "Text");
        // Instantiate repoints both fields at the copy's own child and its TextMesh.
        attack.textObject = attack.displayText.AddComponent<TextMesh>();
        attack.flySpeed = 10;
        prefab.AddComponent<WordComponent>();
        Sphere(prefab, 0.3f, true);
        return prefab;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // Placed on the parent first, so the child keeps a zero offset once parented.
        child.transform.position = parent.transform.position;
        child.transform.parent = parent.transform;
        return child;
    }

    static void Sphere(GameObject owner, float radius, bool trigger)
    {
        Collider collider = owner.AddComponent<Collider>();
        collider.radius = radius;
        collider.isTrigger = trigger;
    }

    // As Unity's scene loader sets a script's private serialized fields.
    static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    public string Status()
    {
        // targetList holds GameObjects, hence t.transform below.
        string Word(Component c) => c.GetComponent<WordComponent>().word.ToString();
        string Shown(GameObject g) => g.activeSelf ? "shown" : "hidden";
        // The e != null test uses Object's equality, so destroyed enemies drop out.
        return $"player {player.transform.position} {player.stateName} blend {player.anim.GetFloat("Blend")}; camera {camera.transform.position}; "
            + $"box {Shown(box.gameObject)} \"{box.text}\"; targets [{string.Join(" ", wordManager.targetList.Select(t => Word(t.transform)))}]; "
            + $"enemies [{string.Join(", ", enemies.Where(e => e != null).Select(e => $"{Word(e)} {e.transform.position} {Shown(e.displayText)}"))}]; "
            + $"attacks in flight {Object.FindObjectsOfType<WordAttack>().Length}";
    }
}
