/*
 * Draggable hiding spot. Dragging it past 3.5 units from its rest point the first time awards 2 to
 * 6 coins and reports the try to PeekABooController. Releasing it sends it back along a curve over
 * its rest point. Until it is peeked, it shakes every 3 to 9 seconds.
 */
using UnityEngine;

public class PeekABooPartController : MonoBehaviour 
{

    [SerializeField]
    private Vector3 offset;
    private Vector3 defaultLocalPosition;

    public Transform hidingPos;
    private bool isPeeked;

    public bool IsPeeked { get {return isPeeked;} }

    void OnDrag()
    {
       

        Vector3 result = CameraInputController.Instance.CurrentInputTouchPosition;
        Vector3 originalPosition = transform.parent.TransformPoint(defaultLocalPosition);
        // Projects the touch onto the same camera distance as the rest point, so the drag offset
        // stays on that depth.
        result.z = (originalPosition - CameraInputController.Instance.transform.position).magnitude;
        Vector3 delta = CameraInputController.Instance.camera.ScreenToWorldPoint(result) - originalPosition;

        float deltaMagnitude = delta.magnitude;
        if(deltaMagnitude > 3.5f)
        {
            // Past 3.5 units, the extra distance counts at only 15%. A 5.5 unit drag gives 3.5 +
            // 2*0.15 = 3.8.
            delta = delta.normalized * (3.5f + (deltaMagnitude - 3.5f) * 0.15f);
            if(!isPeeked)
            {
              
                FlyingCoinManager.Instance.Collect(Random.Range(2,7), transform.parent.TransformPoint(defaultLocalPosition), CameraInputController.Instance.camera);
                isPeeked = true;
                PeekABooController.Instance.PlayerTriedPart();
            }         
        }

        // Keeps the part from going below its rest height.
        delta.y = Mathf.Max(delta.y, 0);
        transform.position   = originalPosition + delta + offset;
       

        
    }

    void OnPress(bool press)
    {
        if(press == true)
        {
            // Stopping tweens on press keeps the return tween or a nudge from fighting the drag.
            Go.killAllTweensWithTarget(transform);
        }
        else
        {
            Vector3 originalPosition = transform.parent.TransformPoint(defaultLocalPosition);

            // The return path rises through a point 8 units above the rest point before landing,
            // over 0.8 seconds with back ease-out.
            GoSpline spLocalSpline = new GoSpline( new Vector3[] 
            {
                transform.position,
                    originalPosition + (Vector3.up * 8),
                    originalPosition
                },false);                     
            spLocalSpline.buildPath();
            Go.to(transform,.8f, new GoTweenConfig().positionPath(spLocalSpline, false).setEaseType(GoEaseType.BackEaseOut));           
        }

    }

    void Nudge()
    {
        if(!isPeeked)
        {
                 Go.to(transform, .5f, new GoTweenConfig()           
           .shake(new Vector3(.2f,.2f,.2f), GoShakeType.Position, 1, false)                
            );

            // Each nudge schedules the next one. The chain ends once the part is peeked.
            Invoke("Nudge",  Random.Range(3f, 9f));
        }

    }

    void Start()
    {
        Invoke("Nudge", Random.Range(3f,9f));
    }
    void Awake()
    {
        // Records the rest position before anything moves the part. Both drag and release measure
        // from it.
        defaultLocalPosition = transform.localPosition;
    }
}
