/*
 * Hides this pickup when a collider tagged "Player1" enters it and shows it again after delayTime
 * seconds; Update counts respawnTimer only while the pickup is hidden.
 */
using UnityEngine;

public class Buff2 : MonoBehaviour
{
    public float respawnTimer;
    bool hasObjectBeenPickedUp;
    public float delayTime = 5.0f;

    // Start is called before the first frame update
    void Start()
    {
        hasObjectBeenPickedUp = false;
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player1")
        {
            hasObjectBeenPickedUp = true;
            this.gameObject.GetComponent<MeshRenderer>().enabled = false;
            // Disabling the collider stops repeat triggers while hidden.
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
    // Update is called once per frame
    public void Update()
    {
        if(hasObjectBeenPickedUp)
        {
            respawnTimer += Time.deltaTime;
            if(respawnTimer >= delayTime)
            {
                hasObjectBeenPickedUp = false;
                this.gameObject.GetComponent<MeshRenderer>().enabled = true;
                this.gameObject.GetComponent<BoxCollider>().enabled = true;
                // Reset so the next pickup waits a full delayTime, 5 seconds by default.
                respawnTimer = 0;

            }
        }
    }
}
