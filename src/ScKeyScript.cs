using UnityEngine;
using UnityEngine.SceneManagement;

public class ScKeyScript : ScGameObject {
    public string keyName;
    // Start is called before the first frame update
    void Start() {
        GameobjectStart();
    }

    // Update is called once per frame
    void Update() {
        GameobjectUpdate();
    }

    /// <summary>
    /// The key goes to the manager, so it outlives this scene and the pickup.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision) { if (collision.gameObject.tag == "Player") {
            gameManager.AddKey(keyName);
            Destroy(gameObject);
        } 
    }

}
