using UnityEngine;

public class SpeedPickup : MonoBehaviour
{
    float timePassed;
    float timerLength = 5f;
    bool runTimer;

    public float increasedSpeed;
    public float increasedMaxSpeed;
    GameObject player;

	//note: attach script to player tank
	//get parent game object for the tank
    void Awake()
    {
        // Must sit on the tank, since this object is the one whose VehicleMovement is changed.
        player = this.gameObject;
    }

    //Speed pickup prefabs. Check for "SpeedUp". Gets access to Tank movement controls
    //Adds speed to Tank and finally starts the timer after function used
    public void OnTriggerEnter(Collider other)
    {
        // Only one timer runs, so a pickup while the bonus is on adds nothing.
        if (other.gameObject.CompareTag("SpeedUp") && !runTimer)
        {
            //if speed has been increased, start the timer
            runTimer = true;
            //make access to Tank Movement, set speed equal to original speed plus increased speed
            player.GetComponent<VehicleMovement>().speed = player.GetComponent<VehicleMovement>().speed + increasedSpeed;
            player.GetComponent<VehicleMovement>().maxSpeed = player.GetComponent<VehicleMovement>().maxSpeed + increasedMaxSpeed;
		
        }
    }

    // Update is called once per frame
	
	//if the timer has been set start counting. If counter is equal to the timer length revert the increased movement back to original 
    public void Update()
    {
        if (runTimer)
        {
            timePassed += Time.deltaTime;
            // After five seconds the same amounts are taken away, restoring the values only if
            // nothing else changed them meanwhile.
            if (timePassed >= timerLength)
            {
                timePassed = 0;
                runTimer = false;

                //get vehicle movement and subtract increased speed, leaving regular movement
                player.GetComponent<VehicleMovement>().speed = player.GetComponent<VehicleMovement>().speed - increasedSpeed;
                player.GetComponent<VehicleMovement>().maxSpeed = player.GetComponent<VehicleMovement>().maxSpeed - increasedMaxSpeed;

            }
        }
        }
}
