using UnityEngine;

public class ScPlayer : ScActor {

	public float attackDuration;
	private int facing; // 0 up, 1 down, 2 left, 3 right: an index into the weapons' colliders
	private float stunEnd;
	private float attackEnd;
	private ScPlayerWeapon attacking;

	// Use this for initialization
	void Start () {
		GameobjectStart();
	}

	// Update is called once per frame
	void Update () {
		GameobjectUpdate();
		if (attacking != null && Time.time > attackEnd) {
			attacking.End();
			attacking = null;
		}
	}

	public override void Move(Vector2 velocity) {
		if (Time.time < stunEnd) {
			velocity = Vector2.zero;
		} else if (velocity.x != 0 || velocity.y != 0) {
			facing = Mathf.Abs(velocity.x) > Mathf.Abs(velocity.y) ? (velocity.x > 0 ? 3 : 2) : (velocity.y > 0 ? 0 : 1);
		}
		base.Move(velocity);
	}

	// The weapons are the player's children, named "sword" and "hammer".
	public void Attack(string weapon) {
		if (Time.time < stunEnd || attacking != null || !gameManager.HasWeapon(weapon)) { return; }
		for (int i = 0; i < transform.childCount; i++) {
			if (transform.GetChild(i).name == weapon) {
				attacking = transform.GetChild(i).GetComponent<ScPlayerWeapon>();
				attacking.Trigger(facing, attackDuration);
				attackEnd = Time.time + attackDuration;
			}
		}
	}

	public void Stun(float seconds) {
		stunEnd = Time.time + seconds;
	}

	public new ScPlayerSave GetSave() {
		ScPlayerSave save = new ScPlayerSave();
		save.health = health;
		return save;
	}

	public void LoadSave(ScPlayerSave save) {
		health = save.health;
	}
}
