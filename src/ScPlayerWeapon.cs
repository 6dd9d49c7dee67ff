using UnityEngine;

/// <summary>
/// Base for player weapons. Trigger starts an attack in a direction and End resets it; both do
/// nothing here.
/// </summary>
public class ScPlayerWeapon : MonoBehaviour {
	public string[] attackAnimation;
	public float bounceStr;
	public int damage;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public virtual void Trigger(int direction, float duration) {
		// Hitboxes are activated (avatar-)raycasts are triggered, sprites are activated, etc.
	}
	public virtual void End(){} // Cleanup 
}
