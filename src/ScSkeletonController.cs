using UnityEngine;


public class ScSkeletonController : ScEnemyController {
	public float movementSpeed;


	// Use this for initialization
	void Start () {
		ParentStart();
		pawn = GetComponent<ScActor>();
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 direction = VectorToPlayer().normalized;
		// Walks straight at the player. pawn is looked up again whenever it is null.
		if (pawn == null) {
			pawn = GetComponent<ScActor>();
		}
		pawn.Move(direction * movementSpeed);
	} // Update
}
