using UnityEngine;

/// <summary>
/// Base of a scene's controller; instance is the controller of the scene that is loaded.
/// </summary>
public class MenuController<T> : MonoBehaviour where T : MenuController<T>
{
    public static T instance;

    protected void Awake()
    {
        instance = (T)this;
    }
}
