/*
 * Follows the lane-shifter vehicle with a rigidbody camera once Init is called, easing both
 * position and rotation toward targets derived from the vehicle's position. The follow rate
 * lerpTime starts at zero and grows by one per second up to 5, so the camera closes in gently at
 * the start. ShakeCam runs a short positional shake on the driving camera and is called by
 * obstacles on impact.
 */
using UnityEngine;

public class LSCameraController : MonoBehaviour {
    private static LSCameraController instance;
    public static LSCameraController Instance { get { return instance; } }
    [SerializeField]
    private Vector3 offset;
    [SerializeField]
    private Camera drivingCamera;
    public Camera DrivingCamera {
        get { return drivingCamera; }
    }
    private bool isActive;
    private Vector3 lookAtOffset = new Vector3(0, 0, 9);
    private float lerpTime;

    public void Init() {
        isActive = true;
    }
    private void Awake() {
        instance = this;
    }
    public void ShakeCam(float magnitude) {
        Go.to(drivingCamera.transform, 0.5f, new GoTweenConfig().shake(new Vector3(magnitude, magnitude, magnitude), GoShakeType.Position, -1, true));
    }
    private void FixedUpdate() {
        if(!isActive) { return; }
        Vector3 desiredPosition = LSVehicleController.Instance.transform.position + offset;
        // The x of (vehicle + offset) is halved, so a target x of 4 becomes 2 and lane changes
        // move the camera only half as far.
        desiredPosition.x *= 0.5f;

        rigidbody.MovePosition(Vector3.Lerp(rigidbody.position, desiredPosition, Time.deltaTime * lerpTime));
        Vector3 desiredLookAt = LSVehicleController.Instance.transform.position + lookAtOffset;
        // The look-at x is the camera's own x, so the camera aims 9 units ahead of the vehicle
        // without yawing to follow lanes.
        desiredLookAt.x = transform.position.x + lookAtOffset.x;

        rigidbody.MoveRotation(Quaternion.Lerp(rigidbody.rotation, Quaternion.LookRotation(desiredLookAt - transform.position, Vector3.up), Time.deltaTime * lerpTime * 0.8f));
        lerpTime += 1 * Time.deltaTime;
        lerpTime = Mathf.Clamp(lerpTime, 0, 5);
    }
}
