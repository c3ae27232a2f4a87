/*
 * Lazy scene lookup: Instance searches for an object of type T on first use and caches it, logging
 * an error if the scene has none.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T instance;

    public static T Instance
    {

        get
        {

            if (instance == null)
            {

                instance = (T)FindObjectOfType(typeof(T));

                if (instance == null)
                {

                    Debug.LogError("An instance of " + typeof(T) +
                       " is needed in the scene, but there is none.");

                }
            }
            return instance;

        }
    }

    public virtual void Awake()
    {

        // A second copy sees that the cached instance is not itself and destroys its whole
        // GameObject immediately.
        if (Singleton<T>.Instance != null && Singleton<T>.Instance != this)
        {

            DestroyImmediate(this.gameObject);
        }
    }
}
