/*
 * Plays a timed splash animation, then loads the "Main" scene additively while lighting coin
 * sprites in proportion to load progress, and destroys its own root object once loading finishes.
 */
using UnityEngine;
using System.Collections;

public class UILoadPanelController : MonoBehaviour {

	[SerializeField] private UISprite[] coinSprites;
	[SerializeField] private UISprite legoLogo;
	[SerializeField] private UISprite juniorsLogo;
	[SerializeField] private UISprite easyToBuildLogo;
	
	[SerializeField] private Camera myCam;

	void Awake () {
		Application.targetFrameRate = 60;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	void Start () {
		StartCoroutine(CoShowLoadScreen ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private IEnumerator CoShowLoadScreen () {		

		yield return null;

		// Saves the logo's designed position so it can start centred and slide back to it.
		var legoLogoPosition = legoLogo.transform.localPosition;
		legoLogo.transform.localPosition = Vector3.zero;

		foreach (var coinSprite in coinSprites) {
			coinSprite.enabled = false;
		}
		
		juniorsLogo.enabled = false;
		easyToBuildLogo.enabled = false;
		
		yield return new WaitForSeconds (0.5f);

		Go.to (legoLogo.transform, 0.4f, new GoTweenConfig ().localPosition (legoLogoPosition).setEaseType (GoEaseType.SineOut));

		yield return new WaitForSeconds (0.2f);

		juniorsLogo.enabled = true;
		
		yield return new WaitForSeconds (0.8f);

		easyToBuildLogo.enabled = true;
		easyToBuildLogo.color = Color.white;
		
		yield return new WaitForSeconds (0.3f);
		
		// Sets the final position directly in case the tween has not finished.
		legoLogo.transform.localPosition = legoLogoPosition;
		Go.killAllTweensWithTarget(legoLogo);

		var async = Application.LoadLevelAdditiveAsync ("Main");

		while (!async.isDone) {
			var pct = async.progress;
			
			for (int i = 0; i < coinSprites.Length; i++) {
				// With 5 coins and progress 0.5, coins 0 to 2 light since i < 2.5; lit coins are
				// never turned off.
				if (i < pct * coinSprites.Length) {
					coinSprites[i].enabled = true;		
				}
			}
			
			yield return null;
		}
		
		Destroy (transform.root.gameObject);
	}
}
