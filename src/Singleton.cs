using UnityEngine;

/// <summary>
/// One instance of T, made on a new GameObject on first use and kept across scenes.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            CreateInstance();
            return _instance;
        }
    }

    public static void CreateInstance()
    {
        if (_instance == null)
        {
            var gameObject = new GameObject(typeof(T).Name);
            DontDestroyOnLoad(gameObject);
            _instance = gameObject.AddComponent<T>();
        }
    }
}
