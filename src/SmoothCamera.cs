using UnityEngine;


//provides how the camera will follow and how the start and end positions will be interpolated
public class SmoothCamera : MonoBehaviour {
	
	public Transform myPlayer;
	[Range(-100.0f,100.0f)]
    public float cameraDistanceX;
    [Range(-100.0f,100.0f)]
    public float cameraDistanceY;
    [Range(-100.0f,100.0f)]
    public float cameraSpeed;

    Vector3 cameraOffset;
	
	
	// Use this for initialization
	void Awake () {
		
	}
	
	// Update is called once per frame
	void LateUpdate () {
        // Stops following once the player reference is gone, leaving the camera where it is.
        if(myPlayer == null)
            {

                return;
            }

	    //position of camera is set to player tank
        cameraOffset = myPlayer.position 
		+ Vector3.up * cameraDistanceY 
		- myPlayer.forward * cameraDistanceX;

		// Moves a fraction of the remaining gap each frame, so the camera eases in and slows near
		// the goal; at 60 fps with cameraSpeed 6 it covers about a tenth per frame.
		transform.position = Vector3.Lerp(transform.position, cameraOffset, Time.deltaTime * cameraSpeed);
		transform.LookAt(myPlayer);
	}
}
