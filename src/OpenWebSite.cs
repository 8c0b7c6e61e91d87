/*
 * Opens the url field in the system browser whenever OnClick is received.
 */
using UnityEngine;

public class OpenWebSite : MonoBehaviour {

    public string url;

    void OnClick()
    {
        Application.OpenURL(url);
    }

}
