using UnityEngine;

/// <summary>
/// Holds the level's car prefabs, in CarID order, for the CarLoader below it.
/// </summary>
public class LevelLoader : MonoBehaviour
{
    public GameObject[] Cars;
}
