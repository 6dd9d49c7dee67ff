using UnityEngine;

public class ScRemoveAfterTime : MonoBehaviour {
	public float timeToLive;
	private float spawnTime;
	// Use this for initialization
	void Start () {
		spawnTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Destroys its object timeToLive seconds after its first frame.
		if (Time.time > timeToLive + spawnTime) {
			Destroy(gameObject);
		}
	}
}
