using UnityEngine;

public static class Singleton<T> where T : MonoBehaviour
{
    /// <summary>
    /// The live T of the scene, made on a new GameObject when there is none.
    /// </summary>
    public static T I
    {
        get
        {
            T instance = Object.FindObjectOfType<T>();
            if (instance == null)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }
}
