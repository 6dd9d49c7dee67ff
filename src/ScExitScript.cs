using UnityEngine;

public class ScExitScript : ScGameObject {
	public string connectsTo;
	public string destination;
	// Start is called before the first frame update
	void Start() {
		GameobjectStart();
	}

	// Update is called once per frame
	void Update() {
		GameobjectUpdate();
	}

	private void OnTriggerEnter2D(Collider2D collision) {
		if (collision.gameObject.tag == "Player") {
			gameManager.RequestLevelChange(destination, connectsTo);
		}
	}
}
