/*
 * Runs the story. Awake gathers the SceneLoaderController children and sorts them by object name.
 * Start then loads, runs and destroys each scene in turn, each coroutine finishing before the next
 * starts. At the end it stores the first-run key and sets IsDone, which Host polls.
 */
using UnityEngine;
using System.Collections;

public class SceneLoaderManager : MonoBehaviour 
{

    private static SceneLoaderManager instance;
    public static SceneLoaderManager Instance { get { return instance;} }

    private SceneLoaderController[] sceneLoaders;
    private bool isDone;

    public bool IsDone { get { return isDone;} }

    void Awake()
    {
        instance = this;
        sceneLoaders = gameObject.GetComponentsInChildren<SceneLoaderController>();
        sceneLoaders = sceneLoaders.SortComponentsByGameObjectName();
    }

    void Start()
    {
        StartCoroutine(CoRunStory());
    }

    IEnumerator CoRunStory()
    {
        bool isFirstPlaythrough = !PlayerPrefs.HasKey(SaveDataKeys.GENERAL_FIRST_RUN);

        foreach(SceneLoaderController sceneLoader in sceneLoaders)
        {
            if(sceneLoader.SkipOnFirstPlaythrough && isFirstPlaythrough)
                continue;

            yield return StartCoroutine(sceneLoader.CoLoad());
            yield return StartCoroutine(sceneLoader.CoRun());
            sceneLoader.DestroyScene();
        }

        // This is written only after the whole story, so a run stopped midway still counts as a
        // first playthrough.
        PlayerPrefs.SetInt(SaveDataKeys.GENERAL_FIRST_RUN, 1);
        isDone = true;
    }
}
