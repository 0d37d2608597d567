using UnityEngine;

/// <summary>
/// Moves forward at 100 units per second and is destroyed on the first trigger or collision it
/// touches.
/// </summary>
public class BulletScript : MonoBehaviour {
    private float speed;
    private float lifeSpan;
    private float lifeCounter;
    private Vector3 move;

    // Start is called before the first frame update
    void Start()
    {

        speed = 100;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        // lifeCounter is never advanced, so the bullet is only removed by contact.
        if (lifeCounter > lifeSpan)
        {
            Destroy(this.gameObject);
        }

    }
    void OnTriggerEnter(Collider other)
    {
        Destroy(gameObject);
    }

    void OnCollisionEnter(Collision other)
    {
        Destroy(gameObject);
    }
}
