/*
 * Coin counter widget showing GeneralDataManager's coin total.
 */
using UnityEngine;
using System.Collections;

public class UICoinCounterController : MonoBehaviour 
{

    private static UICoinCounterController instance;
    public static UICoinCounterController Instance { get { return instance;} }

    [SerializeField]
    private int defaultShowTime;

    [SerializeField]
    private UILabel lbl;

    [SerializeField]
    private UISprite sprite;

    private bool autoHide;
    private int numCoins = 0;
    private Vector3 defaultScale;
    private UIPopInTweenController popInTweenController;

	void Awake () 
    {
        instance = this;
        popInTweenController = GetComponent<UIPopInTweenController>();
	}

    void Start()
    {
        // Reading the total at Start means the first Show only pops if coins changed since then.
        numCoins = GeneralDataManager.Instance.NumCoins;
        lbl.text = numCoins.ToString("n0");
        // The sprite's resting scale is saved as the size to return to after each pop.
        defaultScale = sprite.transform.localScale;
    }
    public void Show(bool autoHide)
    {
        // The coroutine is stopped by name and restarted, so a new Show cancels any pending
        // auto-hide timer.
        StopCoroutine("CoShow");
        this.autoHide = autoHide;
        StartCoroutine("CoShow");
    }

    public void Hide()
    {
        StopCoroutine("CoShow");
        popInTweenController.Hide();
    }

    IEnumerator CoShow()
    {
        // When the total has changed, the icon jumps to 1.2 times its scale, shrinks back over
        // 0.15 seconds and plays the pickup sound.
        if(numCoins != GeneralDataManager.Instance.NumCoins)
        {
            sprite.transform.localScale = defaultScale * 1.2f;
            Go.killAllTweensWithTarget(sprite.transform);
            Go.to(sprite.transform, .15f, new GoTweenConfig().scale(defaultScale, false));
            SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.CoinPickup);
        }
        numCoins = GeneralDataManager.Instance.NumCoins;
        // The "n0" format adds group separators and no decimals, so 12345 shows as "12,345" in an
        // English culture.
        lbl.text = numCoins.ToString("n0");
        if(!popInTweenController.IsOnScreen)
        {
            popInTweenController.Show();
        }

        // Without autoHide, the counter stays up until Hide is called. Otherwise it hides after
        // defaultShowTime seconds.
        if(!autoHide)
            yield break;

        yield return new WaitForSeconds(defaultShowTime);
        popInTweenController.Hide();
    }
}
