using UnityEngine;

public class ScActor : ScGameObject {

	public int damage;
	public int health;
	public float bounceStr;

	// Takes the damage of the hitting weapon, or else of the hitting actor, and is pushed away from it.
	public override void Hit(GameObject hitter) {
		base.Hit(hitter);
		ScPlayerWeapon weapon = hitter.GetComponent<ScPlayerWeapon>();
		Damage(weapon != null ? weapon.damage : hitter.GetComponent<ScActor>().damage);
		transform.position += (transform.position - hitter.transform.position).normalized * bounceStr;
	}

	public void Damage(int amount) {
		health -= amount;
		if (health <= 0) {
			Destroy(gameObject);
		}
	}

	public virtual void Move(Vector2 velocity) {
		GetComponent<Rigidbody2D>().velocity = velocity;
	}
}
