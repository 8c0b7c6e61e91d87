/*
 * Scene controller for the lane-shifter minigame. Start loads the Data and UI scenes additively if
 * their managers are missing, waits 0.2 s, and then spawns the selected vehicle or the first
 * listed one. It initialises the vehicle, camera and UI and reads the path and track length. Once
 * initialised, Update moves an optional chase vehicle ahead of the player along the generated
 * path. ArrivedAtDestination, called by the vehicle at the goal, hides the UI, stops all sounds,
 * sets isDone and disables the chase vehicle and light 0.7 s later.
 */
using UnityEngine;
using System.Collections;

public class LaneShifterController : BaseSceneController {
    private static LaneShifterController instance;
    public static LaneShifterController Instance { get { return instance; } }

    [SerializeField]
    private int numLanes;
    public int NumLanes { get { return numLanes; } }

    [SerializeField]
    private float laneDist;
    public float LaneDist { get { return laneDist; } }

    /// <summary>
    /// catchUp is the z gap kept ahead of the player when willCatch is set, and it shrinks by
    /// catchFactor per second; with 35 and 0.5 it reaches zero after 70 s.
    /// </summary>
    [SerializeField]
    private float catchUp = 35;

    [SerializeField]
    private float catchFactor = 0.5f;
    [SerializeField]
    private GameObject vehicleToChasePrefab;
    public bool enableChase = false;
    private GameObject vehicleToChase;
    private LSChaseObjectController chaseController;
    private bool isInited;

    [SerializeField]
    private bool willCatch;
    private float trackLength;
    [SerializeField]
    private float remainingLength;
    private float previousPos;
    private float currentPos;
    private float delta;

    [SerializeField]
    private int chaseIndex = 0;
    private Vector3 desiredX;
    private GameObject characterLight;

    public void ArrivedAtDestination() {
        LSUIPanelController.Instance.HideUI();

        SoundEffectManager.Instance.StopAllSoundEffects(true);

        isDone = true;
        Invoke("CleanUp", 0.7f);
    }
    private void CleanUp() {
        if(vehicleToChase != null) {
            vehicleToChase.SetActive(false);
        }
        if(characterLight != null) {
            characterLight.SetActive(false);
        }
    }
    private void Awake() {
        instance = this;
    }
    private void OnDestroy() {
        instance = null;
    }
    void Start() {
        StartCoroutine(CoInit());
        // This runs before CoInit reaches Init, so the chase vehicle exists from the first frame
        // but only moves once isInited is set.
        if(!vehicleToChase && enableChase) {
            vehicleToChase = (GameObject)Instantiate(vehicleToChasePrefab);
            vehicleToChase.transform.parent = transform;
        }
    }
    /// <summary>
    /// Steps to the next path point, one unit further in z; past the end of the path, desiredX
    /// keeps the last point it took.
    /// </summary>
    public void UpdateChaseXPosition() {
        chaseIndex++;
        if(chaseIndex < LSTrackPartManager.Instance.path.Length) {
            desiredX = LSTrackPartManager.Instance.path[chaseIndex];
        }
    }
    private void Update() {
        if(!isInited) { return; }
        previousPos = currentPos;
        currentPos = LSVehicleController.Instance.transform.localPosition.z;
        // delta is how far the player moved along z this frame, and remainingLength counts down by
        // it.
        delta = currentPos - previousPos;
        if(isInited && vehicleToChase != null) {
            remainingLength = remainingLength - (delta);
            float zPos = 0;
            // With willCatch, the target z closes in on the player over time; otherwise it stays
            // 70 units ahead.
            if(willCatch) {
                catchUp -= catchFactor * Time.deltaTime;
                zPos = zPos + LSVehicleController.Instance.transform.localPosition.z + catchUp;
            }
            else {
                zPos = LSVehicleController.Instance.transform.position.z + 70;
            }
            Vector3 desiredPos = vehicleToChase.transform.position;
            desiredPos.z = zPos;
            desiredPos.x = desiredX.x;

            // Once the chase vehicle passes the current path point's z, the next point is taken,
            // so its x follows the path's lane switches.
            if(vehicleToChase.transform.position.z > desiredX.z) { UpdateChaseXPosition(); }

            // Lerping at 4 per second smooths the move, and LookAt turns the vehicle toward where
            // it is heading.
            Vector3 nextPos = Vector3.Lerp(vehicleToChase.transform.position, desiredPos, Time.deltaTime * 4f);
            vehicleToChase.transform.localPosition = nextPos;
            vehicleToChase.transform.LookAt(desiredPos, Vector3.up);
        }
    }

    private void Init() {
        LSVehicleController spawnedVehicle;
        if(LSVehicleDataManager.Instance.selectedVehicle == null) {
            spawnedVehicle = (LSVehicleController)Instantiate(LSVehicleDataManager.Instance.Vehicles[0].LSVehiclePrefab, Vector3.zero, Quaternion.identity);
        }
        else {
            spawnedVehicle = (LSVehicleController)Instantiate(LSVehicleDataManager.Instance.selectedVehicle.LSVehiclePrefab, Vector3.zero, Quaternion.identity);
        }
        
        spawnedVehicle.transform.parent = transform;

        // The spawned prefab sets the singleton in its Awake during Instantiate, so Instance
        // refers to it here.
        LSVehicleController.Instance.Init();
        LSCameraController.Instance.Init();
        LSUIPanelController.Instance.ShowUI();

        // Requires the path the spawner wrote; chaseIndex starts at the inspector value.
        desiredX = LSTrackPartManager.Instance.path[chaseIndex];

        trackLength = LSTrackPartManager.Instance.TrackLength;
        // With the vehicle at z 0 and a track length of 149.6, the remaining length starts at
        // 248.6.
        remainingLength = LSVehicleController.Instance.transform.position.z + (Mathf.Abs(trackLength)) + 99;
        isInited = true;
    }
    private IEnumerator CoInit() {
        if(DataManager.Instance == null) {
            // Yielding on the nested coroutine waits until the scene has finished loading, so its
            // managers exist before Init.
            yield return StartCoroutine(CoLoadScene("Data"));
        }
        if(UIManager.Instance == null) {
            yield return StartCoroutine(CoLoadScene("UI"));
            UIScreenWipeController.Instance.Open();
        }
        yield return new WaitForSeconds(0.2f);
        Init();
    }
    private IEnumerator CoLoadScene(string sceneName) {
        AsyncOperation async = Application.LoadLevelAdditiveAsync(sceneName);
        while(!async.isDone) {
            yield return null;
        }
    }
}
