using UnityEngine;

public class CarsRotation : MonoBehaviour {
    public Vector3 rotateCar;
	// Use this for initialization
	void Start () {
        rotateCar = new Vector3(0, 90, 0);
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 90 / 2.5 = 36 degrees per second about Y, independent of frame rate.
        transform.Rotate(rotateCar * Time.deltaTime / 2.5f);
	
	}
}
