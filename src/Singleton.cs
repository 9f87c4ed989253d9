using UnityEngine;

/// <summary>
/// The live component of type T, or a new object holding one. Managers survive level loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
    static T _instance;

    public static T Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<T> ();
                if (_instance == null) {
                    _instance = new GameObject (typeof(T).Name).AddComponent<T> ();
                }
            }
            return _instance;
        }
    }

    void Awake() {
        DontDestroyOnLoad (gameObject);
    }
}
