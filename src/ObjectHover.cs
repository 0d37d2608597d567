using UnityEngine;

public class ObjectHover : MonoBehaviour {
	
	public float objectHoverForce = 10f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Applies an upward force every physics step while a "CubeBuff" stays inside, so the cube
    /// hovers; it needs a Rigidbody.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if(other.tag == "CubeBuff")
        {
            other.GetComponent<Rigidbody>().AddForce(0,objectHoverForce, 0);
        }
    }
}
