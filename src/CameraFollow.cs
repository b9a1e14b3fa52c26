using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Camera camera;
    public GameObject player;
    public Vector3 cameraPos;
    public bool isOrtho;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Fixed 42 degree downward tilt; the offset below keeps the camera 4 up and 3.5 behind the
        // player every frame.
        camera.transform.eulerAngles = new Vector3(42,0,0);

        cameraPos = player.transform.position + new Vector3(0,4, -3.5f);
        camera.transform.position = cameraPos;
    }
}
