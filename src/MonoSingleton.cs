/*
 * Gives each subclass one shared instance: the first to wake claims the static slot and later
 * copies destroy their whole GameObject, while inst falls back to a scene search and is null if no
 * active one exists.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T> {
    protected static T _instance = null;

    public static T inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;
            }
            return _instance;
        }
    }

    void Awake() {
        if (_instance == null) {
            _instance = this as T;
        } else {
            if (_instance != this as T) {
                GameObject.Destroy(this.gameObject);
                return;
            }
        }
    }
}
