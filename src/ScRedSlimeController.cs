using UnityEngine;

public class ScRedSlimeController : ScEnemyController {

	private const int STATE_IDLE = 0;
	private const int STATE_ROAMING = 1;
	private int state = STATE_IDLE;

	public float stateDuration;
	private float stateChangeTime;
	public float movementSpeed;
	private Vector3 roamDirection;
	private Vector3 roamGoal;

	// Use this for initialization
	void Start () {
		ParentStart();
	}
	
	// Update is called once per frame
	void Update () {
		// Alternates idle and roaming, each lasting stateDuration. The direction is fixed toward
		// the player when roaming starts.
		switch (state) {
			case (STATE_IDLE):
				if (Time.time > stateChangeTime + stateDuration) {
					state = STATE_ROAMING;
					stateChangeTime = Time.time;
					roamDirection = VectorToPlayer().normalized;
					// Estimated distance as speed × duration × frames per second, e.g. 0.1 × 2 ×
					// 60 = 12 units.
					roamGoal = roamDirection * movementSpeed * stateDuration * 1/Time.smoothDeltaTime;
				} // going to roam
				break;
			case (STATE_ROAMING):
				// Moves movementSpeed per frame, so ground covered depends on frame rate.
				transform.position += roamDirection * movementSpeed;

				if (Time.time > stateChangeTime + stateDuration) {
					state = STATE_IDLE;
					stateChangeTime = Time.time;
				} // going to idle
				break;
		} // State machine
	}

	private void FixedUpdate() {
		switch (state) {
			case (STATE_IDLE):
				break;
			case (STATE_ROAMING):
				
				
				break;
		} // State machine fixed update
	}
}
