using UnityEngine;

/// <summary>
/// Base for one-per-scene components: Instance finds and caches a T in the scene, and Awake removes
/// any other copy.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T instance  = null;
	
	public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(T)) as T;
                if (instance == null)
                {
                    Debug.LogError("An instance of " + typeof(T) + 
                    " is needed in the scene, but there is none.");
                }
            }
 
            return instance;
        }
    }
 
    protected void Awake()
    {
        CheckInstance();
    }
 
    protected bool CheckInstance()
    {
        if (this == Instance)
        {
            return true;
        }
        // Destroys only this component, leaving its GameObject and other components in place.
        Destroy(this);
        return false;
    }
}
