/*
 * Projectile that aims at the player once when it starts, then moves in a straight line by speed
 * units every frame. It destroys itself once it leaves the main camera's viewport and calls Hit on
 * the player's ScActor on contact.
 */
using UnityEngine;

public class ScFireBall : ScActor {
    GameObject player;
    public float speed;
    Vector3 direction;
    // Start is called before the first frame update
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player");
        Vector3 vec = player.transform.position - transform.position;
        vec = new Vector3(vec.x, vec.y, player.transform.position.z);

        {
            // For example, a player directly to the right gives Atan2 0 and a rotation of 90
            // degrees.
            float angle = Mathf.Atan2(vec.y, vec.x) * Mathf.Rad2Deg + 90;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            direction = vec.normalized;

        }

    }

    // Update is called once per frame
    void Update() {
        transform.position += direction * speed;
        Vector2 screenPosition = Camera.main.WorldToViewportPoint(transform.position);
        if (screenPosition.x < 0 || screenPosition.x > 1 || screenPosition.y < 0 || screenPosition.y > 1) {
            Destroy(gameObject);
        }


    }
    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.tag == "Player") {
            collision.GetComponent<ScActor>().Hit(gameObject);
        }

    }
}
