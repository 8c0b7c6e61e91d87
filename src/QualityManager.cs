/*
 * On Awake, applies quality level 0 on devices FFTools reports as low-end and level 1 otherwise,
 * with expensive changes applied.
 */
using UnityEngine;

public class QualityManager : MonoBehaviour 
{

	void Awake () 
    {
        if(FFTools.IsLowEndDevice())
            QualitySettings.SetQualityLevel(0, true);
        else
            QualitySettings.SetQualityLevel(1, true);
	}
	
	void Update () {
	
	}
}
