/*
 * Delays a hammer blow. Trigger stores the direction and the time; after timeUntilHit, Update
 * enables the collider at that index and plays the sound on the parent's AudioSource, then
 * disables it boxExistanceDuration later. Any non-Player object with an ScGameObject that enters
 * is hit.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScPlayerHammer : ScPlayerWeapon {
	public GameObject[] colliders;
	private List<int> ids;
	private float triggerTime;
	private int direction;
	public AudioClip attackSound;
	private bool triggered;
	public float timeUntilHit;
	public float boxExistanceDuration;
	private float boxSpawnTime;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// With timeUntilHit 0.2 and boxExistanceDuration 0.1, a trigger at 1.0 turns the box on
		// just after 1.2 and off just after 1.3. Clearing triggered here lets the next Trigger
		// through.
		if (triggered && Time.time > timeUntilHit + triggerTime) {
			colliders[direction].GetComponent<Collider2D>().enabled = true;
			boxSpawnTime = Time.time;
			triggered = false;
			transform.parent.GetComponent<AudioSource>().PlayOneShot(attackSound);
		}

		if (Time.time > boxExistanceDuration + boxSpawnTime) {
			colliders[direction].GetComponent<Collider2D>().enabled = false;
		}
	}


	private void FixedUpdate() {
		
	}

	public override void Trigger(int dir, float dur) {
		if (!triggered) {
			colliders[direction].GetComponent<Collider2D>().enabled = false;
			direction = dir;
			triggerTime = Time.time;
			triggered = true;
		}
	}

	public override void End() {
		
	}

	private void OnTriggerEnter2D(Collider2D other) {
		if (other.GetComponent<ScGameObject>() != null && other.tag != "Player") {
			other.GetComponent<ScGameObject>().Hit(gameObject);
		}
	}
	private void OnCollisionEnter2D(Collision2D other) {
		
	}
}
