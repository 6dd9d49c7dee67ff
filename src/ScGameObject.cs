using UnityEngine;

public class ScGameObject : MonoBehaviour {

	protected ScGameManager gameManager;

	protected void GameobjectStart() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScGameManager>();
	}

	// A level's own GameManager copy destroys itself: find the one that stays.
	protected void GameobjectUpdate() {
		if (gameManager == null) {
			GameobjectStart();
		}
	}

	public virtual void Hit(GameObject hitter) {
	}

	public string GetSave() {
		return JsonUtility.ToJson(transform.position);
	}

	public void LoadSave(string save) {
		transform.position = JsonUtility.FromJson<Vector3>(save);
	}
}
