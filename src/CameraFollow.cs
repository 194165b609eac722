/*
 * Moves the camera each frame in one of two modes. While centering on a fight, it eases toward a
 * point above the player. Otherwise, once the game has started, it trails the player with separate
 * horizontal and vertical smoothing and drifts upward at idleSpeed. CenterCameraOnFight switches
 * to centering, and SetCameraRetry snaps the camera back behind the player and leaves that mode.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private static CameraFollow Instance;

    private Transform player;

    public float followSpeedX = 5.0f, followSpeedY = 0.4f, horizontalLockDistance = 2.28f, playerDist = 3.0f;

    public float idleSpeed;

    private bool centeringOnFight;

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // An object tagged Player must exist by Start, because Follow, Center and SetCameraRetry
        // all read this transform.
        player = GameObject.FindWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (centeringOnFight)
        {
            Center();
        }
        else { 	
		if (GameController.isGameStarted) {			
			Follow ();
			MoveByIdleSpeed ();
		}	
       }
    }

    void MoveByIdleSpeed()
    {
        transform.Translate(Vector3.up * Time.deltaTime * idleSpeed);
    }

    void Follow()
    {
        float x = Mathf.Lerp(transform.position.x, player.transform.position.x, followSpeedX * Time.deltaTime);
        float y = Mathf.Lerp(transform.position.y, player.transform.position.y + playerDist, followSpeedY * Time.deltaTime);
        // Clamping after the lerp keeps x within plus or minus horizontalLockDistance (2.28 by
        // default), however far the player moves sideways.
        x = Mathf.Clamp(x, -horizontalLockDistance, horizontalLockDistance);

        transform.position = new Vector3(x, y, transform.position.z);
    }

    void Center()
    {
        // The target is two units above the player, and its z is the player's z plus the camera's
        // current z. Center moves Camera.main, which need not be this transform.
        Vector3 nextPos = player.position + new Vector3(0, 2, Camera.main.transform.position.z);
        Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, nextPos, 3 * Time.deltaTime);
    }

    public void SetCameraRetry()
    {
        transform.position = new Vector3(player.position.x, player.position.y + 3, transform.position.z);
        centeringOnFight = false;
    }

    public void CenterCameraOnFight()
    {
        centeringOnFight = true;
    }

    public void SetIdleSpeed(float speed)
    {
        idleSpeed = speed;
    }

    public static CameraFollow GetInstance()
    {
        return Instance;
    }
}
