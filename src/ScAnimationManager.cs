using UnityEngine;

public class ScAnimationManager : MonoBehaviour {
	private int tick;

	// Update is called once per frame
	void Update () {
		tick++;
	}

	public int GetTick() {
		return tick;
	}
}
