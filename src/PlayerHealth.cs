using UnityEngine;

public class PlayerHealth : MonoBehaviour {

    public float startingHealth;
	public float currentHealth;
	public float flashSpeed = 5f;
	public Color flashColour = new Color(1f, 0f, 0f, 0.1f);
	bool damaged;
	
	public GameObject player;
    VehicleMovement playerMovement;
    Shooting playerShoot;
	
	//note: attach script to player tank
	//get initial health value from start
	void Start () {
        // Overwrites the Inspector value, so every tank always starts at 100 health.
        startingHealth = 100;
		currentHealth = startingHealth;	
	}
	
	//reset the damaged flag every frame
	void Update()
	{
		if (damaged)
		{
			
		}
		// damaged is true only during the frame a hit lands and is cleared on the next Update.
		damaged = false;
	}
	//simple subtraction equation for taking damage
	public void TakeDamage (float amount)
	{
		damaged = true;
		
		currentHealth -= amount;
		
		// Zero counts as death; health can go negative before the tank is disabled.
		if (currentHealth <= 0)
		{
		    
		    Death();
		}
	}
	
	//function for death as GameObject player active = false
	void Death()
	{
		
        player.SetActive(false);
	}
	
}
