/*
 * Base for enemy controllers: it removes the enemy if the current scene is already cleared, and
 * otherwise caches the player and its own ScActor for subclasses.
 */
using UnityEngine;

public class ScEnemyController : MonoBehaviour {

    protected GameObject player;
    protected ScActor pawn;

    // Start is called before the first frame update
    void Start() {
        ParentStart();
    }

    protected void ParentStart() {
        if (GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScGameManager>().IsLevelCleared()) {
            Destroy(gameObject);
        }
        player = GameObject.FindGameObjectWithTag("Player");
        pawn = GetComponent<ScActor>();

    }
    // Update is called once per frame
    void Update() {
    }

    protected Vector2 VectorToPlayer() {
        // The player is looked up again if the cached reference is gone.
        if (player == null) { player = GameObject.FindGameObjectWithTag("Player"); }
        return player.transform.position - transform.position;
    }
}
