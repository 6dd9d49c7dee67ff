/*
 * Drives a boss through a timed state machine in Update: it roams, then either fires a fireball
 * volley or winds up a laser, and each path returns to roaming. Durations are measured from
 * stateTime, which is reset at each transition, while flickerTime and flickerColor are shared by
 * the volley flicker and the wind-up flicker. The laser phase spawns four ScLaser objects that
 * hold this controller, and it ends only once SetLaserDone is called. Destroying the boss clears
 * the level.
 */
using UnityEngine;

public class ScMageBossController : ScEnemyController {

	private const int STATE_ROAM = 0;
	private const int STATE_FIREPROJECTILE = 1;
	private const int STATE_PRELASER = 2;
	private const int STATE_POSTLASER = 3;

	private int state = STATE_ROAM;

	private bool laserDone = false;

	private float stateTime = 0;
	public float preLaserDuration;
	public float postLaserDuration;
	public GameObject laserObj;


	// Fireball
	public int totalFireballs;
	private int currentFireballs;
	public float fireDuration;
	public float flickerDuration;
	private float flickerTime;
	private int flickerColor = 0;
	private Color originalColor;
	public GameObject fireBall;


	public float roamDuration;
	private float angle = 0;
	public float angleSpeed;
	public float speed;


	private GameObject[] laserHolder = new GameObject[4];
	public Color[] flickerColors = new Color[2];
	/// <summary>
	/// Converts degrees to a unit vector, so 90 gives (0, 1); Roam uses it for the circling
	/// direction.
	/// </summary>
	public Vector2 Vector2FromAngle(float a) {
		a *= Mathf.Deg2Rad;
		return new Vector2(Mathf.Cos(a), Mathf.Sin(a));
	}

	// Use this for initialization
	void Start () {
		ParentStart();
		originalColor = GetComponent<SpriteRenderer>().color;
		print("HOI");
	} // start
	
	// Update is called once per frame
	void Update () {
		switch(state) {
			case(STATE_ROAM):
				Roam();
				if (Time.time > roamDuration + stateTime) {
					stateTime = Time.time;
					float value = Random.Range(0.0f, 1f);
					// About 70% of draws exceed 0.3 and start a volley; the rest start the laser
					// wind-up.
					state = (value > 0.3f) ? STATE_FIREPROJECTILE : STATE_PRELASER;
					currentFireballs = 0;
				} // if
				break;

			case (STATE_FIREPROJECTILE):
				FireProjectile();
				if (Time.time > fireDuration + stateTime) {
					GameObject myFireball = Instantiate(fireBall);
					myFireball.transform.position = transform.position;
					GetComponent<SpriteRenderer>().color = originalColor;
					stateTime = Time.time;
					// Fireballs are counted from zero, so a totalFireballs of 3 gives three shots:
					// the counter goes 0→1, then 1→2, then 2+1<3 fails and the boss roams. A total
					// of 1 or less still fires once.
					if (currentFireballs + 1 < totalFireballs) {
						currentFireballs += 1;
						state = STATE_FIREPROJECTILE;
					} else {
						state = STATE_ROAM;
					} // Toggle modes
				} // Create fire projectile
				break;
			case (STATE_PRELASER):
				// The boss stands still and its bounceStr stays at zero until roaming resumes,
				// when it is set back to 5.
				GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				GetComponent<ScActor>().bounceStr = 0;
				if (Time.time > flickerDuration + flickerTime) {
					flickerTime = Time.time;
					flickerColor = (flickerColor + 1) % flickerColors.Length;
					GetComponent<SpriteRenderer>().color = flickerColors[flickerColor];
				}
				if (Time.time > preLaserDuration + stateTime) {
					GetComponent<SpriteRenderer>().color = originalColor;
					stateTime = Time.time;
					state = STATE_POSTLASER;

					for (int i = 0; i < laserHolder.Length; i++) {
						laserHolder[i] = Instantiate(laserObj);
						laserHolder[i].GetComponent<ScLaser>().daddy = GetComponent<ScMageBossController>();
						laserHolder[i].transform.position = transform.position;
						// Angles are in radians: i from 0 to 3 gives 0, π/2, π and 3π/2, one laser
						// per quarter turn.
						laserHolder[i].GetComponent<ScLaser>().startAngle = 90 * i * Mathf.Deg2Rad;
						laserHolder[i].GetComponent<ScLaser>().angle = 90 * i * Mathf.Deg2Rad;
					}
				}
				break;
			case (STATE_POSTLASER):
				// if this.LaserDone, go to STATE_ROAM
				if (laserDone) {

					stateTime = Time.time;
					state = STATE_ROAM;

					// Cleanup
					laserDone = false;
					GetComponent<ScActor>().bounceStr = 5;
				} // if post-laser thingy's done

			break;

		} // Switch state
	} // Update

	public void SetLaserDone() {
		laserDone = true;
	}

	private void OnDestroy() {
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScGameManager>().SetLevelCleared(true);
	}
	private void FireProjectile() {
		// Flicker and stuff
		if (Time.time > flickerDuration + flickerTime) {
			flickerTime = Time.time;
			flickerColor = (flickerColor + 1) % flickerColors.Length;
			GetComponent<SpriteRenderer>().color = flickerColors[flickerColor];
		}
	} // FireProjectile

	private void Roam() {

		Vector2 vectorToPlayer = VectorToPlayer();
		angle += angleSpeed;
		Vector2 dir = Vector2FromAngle(angle);

		// Velocity is the circling unit vector times speed plus the VectorToPlayer result times
		// 2·speed. The angle grows by angleSpeed every frame and is not scaled by frame time.
		GetComponent<Rigidbody2D>().velocity = dir * speed;
		GetComponent<Rigidbody2D>().velocity += vectorToPlayer * 2 * speed;

	} // Roam
}
