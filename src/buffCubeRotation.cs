using UnityEngine;

public class buffCubeRotation : MonoBehaviour {

    public float maxRotationSpeed;
    public float rotation = 50f;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        // Spins at rotation degrees per second around the vertical axis.
        transform.Rotate(0,rotation * Time.deltaTime,0);
	}
}
