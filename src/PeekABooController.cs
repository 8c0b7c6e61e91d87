/*
 * Peek-a-boo scene. After the Data and UI scenes are ensured, Init gathers the active child parts
 * and counts them. Each part the player drags far enough calls PlayerTriedPart. When one part
 * remains, the princess model is parented under it. When none remain, the princess appears, the
 * scene reports done 2 seconds later, and the model is hidden half a second after that.
 */
using UnityEngine;
using System.Collections;

public class PeekABooController : BaseSceneController 
{
    
    private static PeekABooController instance;
	public static PeekABooController Instance
	{
		get { return PeekABooController.instance; }
	}

    private PeekABooPartController[] parts;
    public GameObject princessModel;

    public Vector3 offSet;
    public PeekABooPrincessController princess;
    private bool hasShownPrincess;
    private int partsLeft;
	void Start () 
    {
        StartCoroutine(CoInit());
	}

    void Update()
    {
        if(parts == null)
            return;

        if(isDone)
            return;
    }

    void ShowPrincess()
    {
         StartCoroutine(CoShowPrincess());
    }

    IEnumerator CoShowPrincess()
    {
        PeekABooPartController lastPart= null;
        // Leaves lastPart on the final unpeeked part in child order. Only one should remain when
        // this runs.
        for(int i = 0; i < parts.Length; i++)
        {
            if(!parts[i].IsPeeked)
            {
                lastPart = parts[i];
            }
        }
        // Attaching the model to hidingPos with zero local offset and rotation makes it follow
        // that part wherever it moves.
        princessModel.transform.parent =  lastPart.hidingPos.transform;
        princessModel.transform.localPosition = Vector3.zero;
        princessModel.transform.localRotation = Quaternion.identity;
        yield return new WaitForSeconds(.5f);
       
    }

    public void PlayerTriedPart()
    {
        // With 4 parts, the third try leaves 1, which places the princess. The fourth try reaches
        // 0 and ends the scene.
        partsLeft--;
        if(partsLeft == 1)
        {
            ShowPrincess();
        }

        if(partsLeft < 1)
        {
            princess.Appear();
            StartCoroutine(SetSceneDone(2f));
        }
    }
    private IEnumerator SetSceneDone(float delay)
    {
        yield return new WaitForSeconds(delay);
        isDone = true;
        yield return new WaitForSeconds(.5f);
        CleanUp();
    }

    void CleanUp()
    {
        princessModel.SetActive(false);
    }
    void Init()
    {
        // Instance is set here, after the scene loads, so it stays null before CoInit finishes.
        instance = this;
        parts = gameObject.GetComponentsInChildren<PeekABooPartController>(false);
        partsLeft = parts.Length;
    }
    IEnumerator CoInit()
    {
        if(DataManager.Instance == null)
            yield return StartCoroutine(CoLoadScene("Data"));

        if(UIManager.Instance == null)    
        {   
            yield return StartCoroutine(CoLoadScene("UI"));
            UIScreenWipeController.Instance.Open();
        }
        Init();
    }
    IEnumerator CoLoadScene(string sceneName)
    {
        AsyncOperation async = Application.LoadLevelAdditiveAsync(sceneName);        
        while(!async.isDone)
        {
            yield return null;          
        }

    }
}
