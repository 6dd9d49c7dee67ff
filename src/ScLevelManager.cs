/*
 * Decides when a level counts as cleared and tells the object tagged GameManager: at once if no
 * condition is set, every frame once no Enemy-tagged objects remain under the enemy condition, or
 * when SetLevelCleared is called from outside for the puzzle condition.
 */
using UnityEngine;

public class ScLevelManager : MonoBehaviour {


	public bool clearConditionEnemies;
	public bool clearConditionPuzzle;
	// Use this for initialization
	private void Start () {

		if (clearConditionEnemies && clearConditionPuzzle) {print("You have two clearconditions selected");}

		if (!clearConditionEnemies && !clearConditionPuzzle) {
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScGameManager>().SetLevelCleared(true);
		}
	}
	
	// Update is called once per frame
	private void Update () {
		if (clearConditionEnemies) {
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
			if (enemies.Length == 0) {
				// This runs on every frame while zero enemies remain, so the game manager receives
				// repeated calls.
				GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScGameManager>().SetLevelCleared(true);
			} // if (enemies.Length == 0)
		} // if (clearConditionEnemies)
	} // Update

	public void SetLevelCleared () {
		print("Level cleared!");
		if (!clearConditionPuzzle) {
			print("This should not happen");
		}
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScGameManager>().SetLevelCleared(true);
	}
}
