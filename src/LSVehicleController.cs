/*
 * Drives the player vehicle in the lane-shifter scene. After Init, it accelerates forward each
 * physics step up to maxSpeed and eases its x toward the centre of the current lane. The arrow
 * keys, or any caller of ChangeLane, shift the lane index. Two tween chains built in Start tilt
 * the body toward a turn and back. Hitting an obstacle trigger zeroes the speed, and reaching the
 * goal-tagged trigger notifies LaneShifterController and stops the motor loop.
 */
using UnityEngine;

public class LSVehicleController : MonoBehaviour {
    private static LSVehicleController instance;
    public static LSVehicleController Instance { get { return instance; } }

    [SerializeField]
    private float maxSpeed;
    [SerializeField]
    private float acceleration;
    
    private float speed = 0;
    private int laneIndex = 0;
    private float lanePos = 0;
    private GoTweenChain tweenDriveLeft;
    private GoTweenChain tweenDriveRight;
    [SerializeField]
    private Transform[] wheels;

    private bool isActive;

    private bool spinWheels;
    public void VisualLock() { }
    public void VisualUnlock() { }
    private void OnDestroy() {
        instance = null;
    }
    public void Init() {
        // Starts in the middle lane: 3 lanes give floor(1.5) = 1, and 4 lanes give lane 2.
        laneIndex = Mathf.FloorToInt(LaneShifterController.Instance.NumLanes * 0.5f);
        isActive = true;
        spinWheels = true;

        SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.LSMotorLoop);
    }
    void Start() {
        CreateTweens();
    }
    /// <summary>
    /// The sign of changeInt picks which tilt tween plays, and the opposite tween is paused so they
    /// do not overlap; the index may leave the lane range here and is clamped in the next
    /// FixedUpdate.
    /// </summary>
    public void ChangeLane(int changeInt) {
        if(changeInt < 0) {
            laneIndex += changeInt;
            tweenDriveRight.pause();
            tweenDriveLeft.goToAndPlay(0);

            SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.LSTurnLeft);

        }
        if(changeInt > 0) {
            laneIndex += changeInt;
            tweenDriveLeft.pause();
            tweenDriveRight.goToAndPlay(0);

            SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.LSTurnRight);
        }
    }
    private void Awake() {
        instance = this;
    }
    private void Update() {
        if(Input.GetKeyDown(KeyCode.LeftArrow)) {
            ChangeLane(-1);
        }
        if(Input.GetKeyDown(KeyCode.RightArrow)) {
            ChangeLane(1);
        }
        if(spinWheels) {
            SpinWheels();
        }
    }
    private void SpinWheels() {
        foreach(Transform g in wheels) {
            // Turns each wheel a fixed 5 degrees per frame around local x, so the spin rate
            // follows frame rate rather than speed.
            g.Rotate(new Vector3(-5, 0f, 0f));
        }
    }
    private void FixedUpdate() {
        if(!isActive) { return; }
        laneIndex = Mathf.Clamp(laneIndex, 0, LaneShifterController.Instance.NumLanes - 1);

        // Acceleration is added once per physics step without time scaling, so reaching maxSpeed
        // takes maxSpeed / acceleration steps.
        speed += acceleration;
        speed = Mathf.Clamp(speed, 0, maxSpeed);

        // The target x is the lane centre from the same symmetric formula the spawner uses;
        // lerping at 5 per second spreads a lane change over several steps.
        lanePos = Mathf.Lerp(lanePos, (-(LaneShifterController.Instance.NumLanes - 1) * 0.5f * LaneShifterController.Instance.LaneDist) + laneIndex * LaneShifterController.Instance.LaneDist, 5f * Time.deltaTime);

        // Inside FixedUpdate, Time.deltaTime is the fixed step, so z advances by speed units per
        // second.
        Vector3 desiredPos = rigidbody.position + Vector3.forward * (Time.deltaTime * speed);
        desiredPos.x = lanePos;
        rigidbody.MovePosition(desiredPos);
    }

    private void OnTriggerEnter(Collider hit) {
        if(hit.GetComponent<LSObstacleController>() != null) {
            // Speed drops to zero and then builds up again through acceleration.
            speed = 0;
        }
        // The goal only triggers while active, that is, after Init.
        if(isActive && hit.CompareTag("LS Goal")) {
            Goal();
        }
    }
    private void CreateTweens() {
        for(int i = 0; i < 2; i++) {
            // i = 0 builds the left chain with a -20 degree yaw and i = 1 the right chain with
            // +20; each turns in 0.2 s and eases back to straight over 0.8 s.
            GoTween tween0 = new GoTween(transform, 0.2f, new GoTweenConfig().localRotation(Quaternion.Euler(Vector3.up * ((i == 0) ? -20 : 20)), false));
            GoTween tween1 = new GoTween(transform, 0.8f, new GoTweenConfig().localRotation(Quaternion.identity).setEaseType(GoEaseType.ExpoOut));

            GoTweenChain driveOut = new GoTweenChain();
            driveOut.append(tween0).append(tween1);

            if(i == 0) {
                tweenDriveLeft = driveOut;
            }
            else {
                tweenDriveRight = driveOut;
            }
        }
    }
    private void Goal() {
        LaneShifterController.Instance.ArrivedAtDestination();
        SoundEffectManager.Instance.StopSoundEffect(SoundEffectID.LSMotorLoop ,true);
    }
}
