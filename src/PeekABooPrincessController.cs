/*
 * Appear tweens the target's scale to one over 0.1 seconds with a sine ease-out.
 */
using UnityEngine;

public class PeekABooPrincessController : MonoBehaviour {

    [SerializeField]    
    private Transform target;
    

    public void Appear()
    {
        GoTweenConfig config = new GoTweenConfig()
            .scale(Vector3.one)
            .setEaseType(GoEaseType.SineOut);

        Go.to (target,.1f, config);
    }
}
