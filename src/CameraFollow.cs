/*
 * Scrolls the camera upward: Start caches the child Camera and builds a follow strategy from the
 * inspector enum, StartCamera launches a difficulty coroutine, and each FixedUpdate, unless the
 * game manager pauses the camera, the strategy moves this transform using the public fields here
 * as shared state.
 */
using UnityEngine;
using System.Collections;

public class CameraFollow : MonoBehaviour {

    [HideInInspector]
    public GameObject player;
    [HideInInspector]
    public Vector3 shouldPos;
    public static bool isCameraRunning;
    [HideInInspector]
    public Camera cam;
        
    public static CameraFollow instance = null;

    public float camPositionBeforeFollowPlayer;


    [HideInInspector]
    public float difficultyIncrease;
    public float difficultySpeed = 1.9f;
    public float orthograficCameraSizeIncr;
    public float followPlayerSpeed;
    float saveFollowSpeed;

    [HideInInspector]
    public Vector3 moveToPos;
    [HideInInspector]
    public Vector3 oldMovePos;

    private CameraFollowStrategy cameraFollowStrategy;
    public CamFollowStrategy camFollowStrategy;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start () {
        isCameraRunning = false;
        cam = GetComponentInChildren<Camera>();
        SetupFollowStrategy();
    }

    public void StartCamera()
    {
        // isCameraRunning is static and reset only in Start, so a repeat call cannot start a
        // second coroutine.
        if (isCameraRunning)
        {
            return;
        }
        isCameraRunning = true;
        saveFollowSpeed = followPlayerSpeed;
        StartCoroutine(increaseDifficulty());
    }

    IEnumerator increaseDifficulty()
    {
        // From 0, adding 0.015 every 0.02 s takes 67 steps, about 1.34 s, ending near 1.005.
        while (difficultyIncrease < 1)
        {
            yield return new WaitForSeconds(0.02f);
            difficultyIncrease += 0.015f;
        }
        while(true)
        {
            // WaitForSeconds uses scaled time, so each timeScale increase shortens the real
            // interval between steps.
            yield return new WaitForSeconds(4);
            Time.timeScale += 0.01f;
            if (Camera.main.orthographicSize < 9.5f)
            {
                Camera.main.orthographicSize += orthograficCameraSizeIncr;
            }

        }
    }

    void FixedUpdate()
    {
        if (GameManagerSlingshot.instance.isCamPaused)
            return;
        
        if (isCameraRunning)
        {
            if (cameraFollowStrategy != null)
            {
                cameraFollowStrategy.Follow();
            }
        }
    }

    private void SetupFollowStrategy()
    {
        // An enum value with no case leaves the strategy null, so the camera never moves.
        switch (camFollowStrategy)
        {
            case CamFollowStrategy.Normal:
                cameraFollowStrategy = new CameraFollowNormalStrategy();
                break;
            case CamFollowStrategy.Jump:
                cameraFollowStrategy = new CameraFollowJumpStrategy();
                break;
        }
    }
}
