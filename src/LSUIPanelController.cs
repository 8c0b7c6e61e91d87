/*
 * Handles the two lane-change arrow buttons: it exposes the last-awakened panel statically and
 * shows or hides both arrows through their pop-in tweens.
 */
using UnityEngine;

public class LSUIPanelController : MonoBehaviour 
{

    private static LSUIPanelController instance;

    public static LSUIPanelController Instance
    {
        get { return LSUIPanelController.instance; }
    }
    void Awake()
    {
        instance = this;
    }
    [SerializeField]
    private GameObject btnLeftArrow;

    [SerializeField]
    private GameObject btnRightArrow;

    public void PressArrowBtn(GameObject btn)
    {
        // The button that was pressed is compared with each stored arrow: left moves the vehicle
        // one lane by -1 and right by +1. Any other object is ignored.
        if(btn == btnLeftArrow)
           LSVehicleController.Instance.ChangeLane(-1);

        if(btn == btnRightArrow)
            LSVehicleController.Instance.ChangeLane(1);
    }

    public void ShowUI()
    {
        btnLeftArrow.GetComponent<UIPopInTweenController>().Show();
        btnRightArrow.GetComponent<UIPopInTweenController>().Show();
    }

    public void HideUI()
    {
        btnLeftArrow.GetComponent<UIPopInTweenController>().Hide();
        btnRightArrow.GetComponent<UIPopInTweenController>().Hide();
    }
	
}
