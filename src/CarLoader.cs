/*
 * Spawns the saved car at this object's position and rotation on Awake, taking the prefab from the
 * parent LevelLoader's Cars list.
 */
using UnityEngine;

public class CarLoader : MonoBehaviour
    {

        void Awake()
        {
            // The saved CarID is the list index plus one, so 3 gives Cars[2]; 0, which is also
            // what GetInt returns for a missing key, gives Cars[0] as well.
            if(PlayerPrefs.GetInt("CarID") == 0)
            Instantiate(GetComponentInParent<LevelLoader>().Cars[PlayerPrefs.GetInt("CarID")]
                , transform.position, transform.rotation);
            else
            Instantiate(GetComponentInParent<LevelLoader>().Cars[PlayerPrefs.GetInt("CarID")-1]
                , transform.position, transform.rotation);

        }
    }
