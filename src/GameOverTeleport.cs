/*
 * Moves any collider tagged "Player1" that enters this trigger to a fixed position and sets its
 * local rotation.
 */
using UnityEngine;

public class GameOverTeleport : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player1")
        {
            Debug.Log("Object Collided");
            other.transform.position = new Vector3(166,242,393);
            other.transform.localRotation = new Quaternion(0, 180, 0, 0);
        }
    }
}
