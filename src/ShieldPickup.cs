using UnityEngine;

/// <summary>
/// Each "Shield" trigger adds 50 health with no cap, so health can rise above startingHealth.
/// </summary>
public class ShieldPickup : MonoBehaviour
{

    GameObject player;

	//note: attach script to player tank
	//get parent gameobject for the tank
    void Awake()
    {
        player = this.gameObject;
    }

	//if OnTrigger with shieldpickup prefab, add 50 to player health script
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Shield"))
        {
		 //add health of 50 after crossing "Shield" tag interface   
         player.GetComponentInChildren<PlayerHealth>().currentHealth = player.GetComponentInChildren<PlayerHealth>().currentHealth + 50;

        }
    }

}
