/*
 * Loads scene index 1 two and a half seconds after Start, via Invoke.
 */
using UnityEngine;

public class LoadingController : MonoBehaviour {
    

    public void Init()
    {
    }

	// Use this for initialization
	void Start () {
        Invoke("Loading",2.5f);       
        
    }
    void Loading ()
    {
        Application.LoadLevel(1);
    }
}
