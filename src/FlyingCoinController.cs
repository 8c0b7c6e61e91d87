/*
 * Pooled coin that flies along a three-point spline and moves coins into or out of the player's
 * balance. An Init overload records the start and end as fixed points or as transforms, and
 * CoAnimate reads those transforms at launch, after the delay. A negative amount is spent before
 * the flight and a positive one is added after it. A coin that ends at a transform sends it
 * OnCoinHit and spawns a pooled coin particle there.
 */
using UnityEngine;
using System.Collections;

public class FlyingCoinController : Poolable 
{
    private TrailRenderer trailRenderer;
    private Renderer       childRenderer;

    private Transform startingTransform;
    private Vector3 startingPoint;

    private Transform endingTransform;
    private Vector3 endingPoint;

    private Camera currentCamera;

    /// <summary>
    /// The sign sets the direction: negative spends -amount at launch, positive adds amount on
    /// arrival, and zero moves no coins.
    /// </summary>
    private int amount;
    private float pct;

    private void Awake()
    {
        trailRenderer = this.GetComponentInChildren<TrailRenderer>();
        childRenderer = this.GetComponentInChildren<Renderer>();
    }

    #region Inits
    public void Init(Transform startingTransform, Vector3 endingPoint, float delay, Camera currentCamera, int amount, float pct)
    {
        this.startingTransform = startingTransform;
        this.endingPoint = endingPoint;
        this.currentCamera = currentCamera;
        this.amount = amount;
        this.pct = pct;

        StartCoroutine(CoAnimate(delay));
    }

    public void Init(Vector3 startingPoint, Vector3 endingPoint, float delay, Camera currentCamera, int amount, float pct)
    {
        this.startingPoint = startingPoint;
        this.endingPoint = endingPoint;
        this.currentCamera = currentCamera;
        this.amount = amount;
        this.pct = pct;

        StartCoroutine(CoAnimate(delay));
    }

    public void Init(Vector3 startingPoint, Transform endingTransform, float delay, Camera currentCamera, int amount, float pct)
    {
        this.startingPoint = startingPoint;
        this.endingTransform = endingTransform;
        this.currentCamera = currentCamera;
        this.amount = amount;
        this.pct = pct;

        StartCoroutine(CoAnimate(delay));
    }
    #endregion

    /// <summary>
    /// Clearing the transforms matters because CoAnimate prefers them over the stored points; a
    /// zero trail time hides the trail until the next flight sets it.
    /// </summary>
    public override void ResetPoolable()
    {
        startingTransform = null;
        endingTransform = null;
        trailRenderer.time = 0;
    }

    private IEnumerator CoAnimate(float delay)
    {
        yield return new WaitForSeconds(delay);

        childRenderer.enabled = true;
        
        trailRenderer.time = 0.1f;
        UICoinCounterController.Instance.Show(true);

        if(amount < 0)
        {
            GeneralDataManager.Instance.SpendCoins(-amount);
            UICoinCounterController.Instance.Show(true);
        }

        //Bind to the proper starting point.
        if(startingTransform != null)
            startingPoint = startingTransform.position;

        //end point could be a transform, if it was a transform, bind.
        if(endingTransform != null)
            endingPoint = endingTransform.position;

        // With a positive amount, the start is expressed relative to currentCamera and placed at
        // that same offset under the coin camera, so the coin appears where it was seen. Otherwise
        // the start is used as a world position.
        transform.parent = FlyingCoinManager.Instance.CoinCamera.transform;

        if(amount > 0)
            transform.localPosition = Quaternion.Inverse(currentCamera.transform.rotation) * (startingPoint - currentCamera.transform.position);
        else
        {
            transform.position = startingPoint;
        }

        Vector3 toPosition;
        if(amount < 0)
        {
            // The spend target is mapped the same way, but into world space through
            // FlyingCoinManager's transform, then scattered within 1.5 units.
            toPosition = Quaternion.Inverse(currentCamera.transform.rotation) * (endingPoint - currentCamera.transform.position);
            toPosition = FlyingCoinManager.Instance.transform.TransformPoint(toPosition);

            toPosition += Random.insideUnitSphere * 1.5f;
        }
        else
        {
            toPosition = endingPoint;
        }


        // Animate
        Vector3 viaPosition = (FlyingCoinManager.Instance.transform.position + new Vector3(10, -8.5f, 14)) + new Vector3(-Random.Range(0f, 5f), Random.Range(0f, 5f), 0);
        // The middle point is FlyingCoinManager's position plus (10, -8.5, 14), shifted at random
        // by up to 5 left and 5 up; the 0.5 s tween matches the wait below.
        Go.to(transform, .5f, new GoTweenConfig()
                            .positionPath(new GoSpline(new Vector3[]{ transform.position, viaPosition, toPosition}, false), false, GoLookAtType.NextPathNode, null)
                            .setEaseType(GoEaseType.SineIn));


        yield return new WaitForSeconds(0.5f);


        // Fixed end points get neither the message nor the particle.
        if(this.endingTransform != null)
        {
            endingTransform.SendMessage("OnCoinHit", pct, SendMessageOptions.DontRequireReceiver);

            //try to emit the coin particle
            CoinParticleController coinParticle = PoolManager.Instance.GetPoolable<CoinParticleController>();
            if(coinParticle != null)
            {
                coinParticle.transform.position = this.transform.position;
                coinParticle.Init();
            }
        }

        yield return null;


        if(amount > 0)
        {
            GeneralDataManager.Instance.AddCoins(amount);
            UICoinCounterController.Instance.Show(true);
        }
        
        childRenderer.enabled = false;
        yield return new WaitForSeconds(0.2f);

        this.ReturnToPool();
    }
}
