/*
 * Acts as a trigger hazard. A player who enters it is shown a fall animation, takes the pit's
 * damage, is stunned and is moved to spawn. An enemy gets the animation and 999 damage, except in
 * the scene named 4B, where nothing happens to it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScPit : ScActor {

	public GameObject fallAnimation;

	// Use this for initialization
	void Start () {
		GameobjectStart();
	}
	
	// Update is called once per frame
	void Update () {
		GameobjectUpdate();
	}

	private void OnTriggerEnter2D(Collider2D collision) {
		if (collision.gameObject.tag == "Player") {
			GameObject anim = Instantiate(fallAnimation);
			anim.transform.position = collision.transform.position;
			collision.gameObject.GetComponent<ScPlayer>().Damage(damage);
			collision.gameObject.GetComponent<ScPlayer>().Stun(2);
			gameManager.MovePlayerToSpawn();
		} else if (collision.gameObject.tag == "Enemy") {
			string name = SceneManager.GetActiveScene().name;
			if (name != "4B") {
				GameObject anim = Instantiate(fallAnimation);
				anim.transform.position = collision.transform.position;
				collision.gameObject.GetComponent<ScActor>().Damage(999);
			}

		}
	}
}
