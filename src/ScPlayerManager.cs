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
}
