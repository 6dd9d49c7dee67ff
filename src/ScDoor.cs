/*
 * Controls a door whose blocking child collider is enabled only while it is locked. A plain door
 * follows the scene's cleared state, opening when it is cleared and relocking when it is not. A
 * door with lockedByKey ignores that state and opens only when the player collides with it while
 * the game manager holds keyname.
 */
using UnityEngine;

public class ScDoor : ScGameObject {
    public Sprite openSprite;
    public Sprite closedSprite;
    private bool locked = true;
    private bool oldLocked = true;
    public bool lockedByKey;
    public string keyname;
    public AudioClip openSound;
    // Start is called before the first frame update
    void Start() {
        GameobjectStart();
        locked = oldLocked = lockedByKey || !gameManager.IsLevelCleared();
    }

    // Update is called once per frame
    void Update() {
        GameobjectUpdate();
        // Comparing with last frame's value plays the sound once, on the first frame after
        // unlocking, not on every frame the door stays open.
        if (locked != oldLocked && !locked) {
            GetComponent<AudioSource>().PlayOneShot(openSound);
        }
        oldLocked = locked;
        if (locked) {
            GetComponent<SpriteRenderer>().sprite = closedSprite;
        } else {
            GetComponent<SpriteRenderer>().sprite = openSprite;
        }
        transform.GetChild(0).GetComponent<Collider2D>().enabled = locked;
        if (gameManager.IsLevelCleared()) {
            if (!lockedByKey) {
                locked = false;
            }
        } else {
            if (!lockedByKey) {
                locked = true;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        if (lockedByKey && collision.gameObject.tag == "Player" && gameManager.HasKey(keyname)) {
            locked = false;
        }
    }

    private void OnTriggerStay2D(Collider2D collision) {
        if (!locked && collision.gameObject.tag == "Player") {
        }
    }

    private void OnTriggerExit2D(Collider2D collision) {
        if (collision.gameObject.tag == "Player") { 
        } 
    }
}
