/*
 * Exposes the last-awakened instance statically; Cheer plays the object's default animation.
 */
using UnityEngine;

public class PoliceManCheerController : MonoBehaviour 
{
    public static PoliceManCheerController instance { get; private set; }
  

    void Awake()
    {
        instance = this;
    }

    public void Cheer()
    {

        animation.Play();
    }
}
