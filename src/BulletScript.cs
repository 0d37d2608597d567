using UnityEngine;

/// <summary>
/// Moves forward at 100 units per second and is destroyed on the first trigger or collision it
/// touches, or after lifeSpan seconds.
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
        // Long enough to cover the gun's 5000-unit reach.
        lifeSpan = 50;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        lifeCounter += Time.deltaTime;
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
