/*
 * Acts as a pressure switch for the player or a pushable block. Entering the trigger sets pushed
 * and marks the current scene cleared; Update shows onSprite or offSprite from pushed each frame
 * and keeps pushed true while the scene is cleared. The sticky flags decide what leaving the
 * trigger undoes.
 */
using UnityEngine;

public class ScButton : ScGameObject {

    public Sprite onSprite;
    public Sprite offSprite;
    private bool pushed;

    public bool stickySprite = true;
    public bool stickyEffect = true;


    // Start is called before the first frame update
    void Start() {
        GameobjectStart();
    }

    // Update is called once per frame
    void Update() {
        GameobjectUpdate();

        if (gameManager.IsLevelCleared()) {
            pushed = true;
        }
        if (pushed) {
            GetComponent<SpriteRenderer>().sprite = onSprite;
        } else {
            GetComponent<SpriteRenderer>().sprite = offSprite;
        }
    }
    public override void Hit(GameObject hitter) {
        base.Hit(hitter);
    }

    protected virtual void PushEffect() {
        GameobjectUpdate();
        gameManager.SetLevelCleared();
    }
    protected virtual void UnPushEffect() {
        GameobjectUpdate();
        gameManager.SetLevelCleared(false);
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "PushableBlock") {
            pushed = true;
            PushEffect();
            if (collision.gameObject.tag == "PushableBlock") {
                collision.gameObject.GetComponent<ScPushableBlock>().Completed();
            }

        }
    }
    private void OnTriggerExit2D(Collider2D collision) {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "PushableBlock") {
            // Even with stickySprite false, Update sets pushed again while the scene stays
            // cleared, so the off sprite returns only if stickyEffect is also false and
            // UnPushEffect un-clears the scene.
            if (!stickySprite) {
                pushed = false;
            }
            if (!stickyEffect) {
                UnPushEffect();
            }

        }
    }


}
