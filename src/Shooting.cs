using UnityEngine;

public class Shooting : MonoBehaviour {

    Ray ray;
    RaycastHit hit;
	public float fireRate;
	float cooldown;
    public float damage;
    

    GameObject target;
    public GameObject bullet;

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		cooldown += Time.deltaTime;
		// cooldown keeps growing while the button is up, so the first shot after a pause fires at
		// once; fireRate is seconds between shots.
		if (Input.GetButton("Fire1") && cooldown >= fireRate)
        {
			// The bullet is only visual; damage comes from the raycast below, fired in the same
			// frame.
			Instantiate(bullet, transform.position, transform.rotation);
			OnMouseClick();
			cooldown = 0;
		}
	}

	//using Rays, set target by hitting an object and setting the target as that object to inflict damage upon
    void OnMouseClick()
    {
        Debug.DrawRay(gameObject.transform.position, gameObject.transform.TransformDirection(Vector3.forward));
        // Damage needs a "HitCollider" collider within 5000 units that also carries PlayerHealth
        // on the same object.
        if (Physics.Raycast(gameObject.transform.position, gameObject.transform.TransformDirection(Vector3.forward), out hit, 5000))
        {
            
            if(hit.collider.tag == "HitCollider")
            {
                target = hit.collider.gameObject;
                target.GetComponent<PlayerHealth>().TakeDamage(damage);
                
            }
        }
    }
}
