using UnityEngine;

public class ScWeaponDebug : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Shows the sprite only while the collider is enabled, making active hit boxes visible.
		GetComponent<SpriteRenderer>().enabled = GetComponent<BoxCollider2D>().enabled;
	}
}
