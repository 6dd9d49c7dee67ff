/*
 * Feeds input each frame to the ScPlayer on the Player-tagged object: the raw axes times
 * movementSpeed go to Move, Fire1 attacks with "sword" and Fire2 with "hammer". Start must run
 * first to find the player.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScPlayerManager : MonoBehaviour {

	private GameObject player;
	private ScPlayer playerSc;
	private List<string> keys;

	public float movementSpeed;

	// Use this for initialization
	void Start () {
		keys = new List<string>();
		player = GameObject.FindGameObjectWithTag("Player");
		playerSc = player.GetComponent<ScPlayer>();
	} // Start

	// Update is called once per frame
	void Update () {
		playerSc.Move(new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical")) * movementSpeed);
		if (Input.GetButtonDown("Fire1")) {
			playerSc.Attack("sword");
		}
		if (Input.GetButtonDown("Fire2")) {
			playerSc.Attack("hammer");
		}
	} // Update
}
