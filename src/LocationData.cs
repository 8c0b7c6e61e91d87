/*
 * Serialized location record exposing an ID and a scene name. Init ignores its argument, and
 * GetSaveString returns an empty array.
 */
using UnityEngine;

public class LocationData : MonoBehaviour 
{
    [SerializeField]
    private string id;
    public string ID { get { return id;} }

    [SerializeField]
    private string sceneName;
    public string SceneName { get { return sceneName;} }

    public void Init(SaveDataString saveDataString)
    {
    }

    public string[] GetSaveString()
    {
        return new string[] { };
    }
}
