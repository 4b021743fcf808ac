using UnityEngine;

/// <summary>
/// Gives the live T of the scene, or makes one on a new GameObject named after T.
/// </summary>
public class Singleton<T> where T : MonoBehaviour
{
    private static T instance;

    /// <summary>
    /// A level load destroys the cached one, which then compares equal to null and is found or
    /// made again.
    /// </summary>
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Object.FindObjectOfType<T>();
            }
            if (instance == null)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }
}
