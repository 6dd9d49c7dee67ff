using UnityEngine;

public class ScGameManagerLoader : MonoBehaviour {
    public GameObject gameManager;
    /// <summary>
    /// Creates the manager only when none exists, so every scene can carry a loader.
    /// </summary>
    void Awake() {
        if (ScGameManager.instance == null) {
            Instantiate(gameManager);
        }
    }

    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
