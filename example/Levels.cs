/*
 * Builds each scene's objects in code, in place of the scenes and prefabs. Register makes the
 * shared prefabs first and stores a builder for each scene name in SceneManager.levels, so it must
 * run before any level loads. Each builder calls Common for the parts every level shares, then
 * adds its exits, doors, enemies and pits through small helpers. All the helpers end in Make,
 * which places an object and adds a sprite and a box collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

// What the scenes and prefabs would hold, with the fields an inspector would set. Sprites and
// sounds are blank placeholders named for what they show.
public static class Levels {
	/// <summary>
	/// Prefabs made once by Register and read later by the builders: Pit uses fallAnimation,
	/// Level4B uses fireBall and laser, and Common uses gameManager.
	/// </summary>
	static GameObject gameManager, fireBall, laser, fallAnimation;

	public static void Register() {
		// Made with prefab: true, so the object is never added to Engine.objects, and a tag search
		// such as FindGameObjectWithTag("GameManager") cannot find it; AddComponent on it also
		// skips Awake.
		gameManager = Make("GameManager", 0, 0, tag: "GameManager", prefab: true);
		gameManager.AddComponent<ScGameManager>();
		fireBall = Make("Fireball", 0, 0, "fireball", .1f, true, prefab: true);
		ScFireBall ball = fireBall.AddComponent<ScFireBall>();
		ball.damage = 1; ball.speed = .05f;
		laser = Make("Laser", 0, 0, prefab: true);
		ScLaser beam = laser.AddComponent<ScLaser>();
		// The piece is a prefab of its own; the laser prefab only holds it by reference.
		beam.laserPiece = Make("LaserPiece", 0, 0, "laser", prefab: true); beam.length = 1; beam.angleSpeed = .05f;
		fallAnimation = Make("FallAnimation", 0, 0, "fall_1", prefab: true);
		ScStaticAnimation fall = fallAnimation.AddComponent<ScStaticAnimation>();
		fall.frequency = 5; fall.animationSprites = new[] { Art("fall_1"), Art("fall_2") };
		fallAnimation.AddComponent<ScRemoveAfterTime>().timeToLive = .5f;
		// The keys must match the scene names given to LoadScene and the destination strings of
		// the exits: "Level1", "Level2" and "4B".
		SceneManager.levels["Level1"] = Level1;
		SceneManager.levels["Level2"] = Level2;
		SceneManager.levels["4B"] = Level4B;
	}

	// The start: a button (or the block pushed onto it) clears the level and opens the door to Level2.
	static void Level1() {
		Common(true);
		Exit("SpawnExit", 0, 0, "NewLevel", "none");
		// The block sits at y .84, .5 above the button at .34. Its box is solid, not a trigger,
		// and it has a Rigidbody2D, so it can be pushed down onto the button's trigger box.
		ScButton button = Make("Button", 1, .34f, "button_off", .16f, true).AddComponent<ScButton>();
		button.onSprite = Art("button_on"); button.offSprite = Art("button_off");
		GameObject block = Make("Block", 1, .84f, "block", .16f, tag: "PushableBlock");
		block.AddComponent<ScPushableBlock>(); block.AddComponent<Rigidbody2D>();
		// A null key makes an unlocked door (lockedByKey is false).
		Door("Door", 2, .34f, null);
		Exit("ExitToLevel2", 2.5f, .34f, "Level1-Level2", "Level2");
		// The key's name "silver" is the same string KeyDoor is locked with.
		Make("Key", -1, .34f, "key", .16f, true).AddComponent<ScKeyScript>().keyName = "silver";
		Door("KeyDoor", -2, .34f, "silver");
		Pit(0, -.6f);
	}

	// Cleared once its enemies are gone.
	static void Level2() {
		// Common returns the level manager, so the clear condition is set here; puzzle is false
		// for this level.
		Common(false).clearConditionEnemies = true;
		Exit("ExitToLevel1", 0, 0, "Level1-Level2", "Level1");
		// Both ends of a passage carry the same connectsTo string, as "Level2-4B" does here and in
		// Level4B.
		Exit("ExitTo4B", 0, 2, "Level2-4B", "4B");
		Enemy("Skeleton", 1.5f, .34f, 2).AddComponent<ScSkeletonController>().movementSpeed = .5f;
		ScRedSlimeController slime = Enemy("RedSlime", -1.5f, 1, 1).AddComponent<ScRedSlimeController>();
		slime.stateDuration = 1; slime.movementSpeed = .01f;
		Pit(1.5f, 1.5f);
	}

	// The mage boss; its death clears the level.
	static void Level4B() {
		Common(true);
		// A -90 degree turn about the z axis makes transform.up (1, 0, 0): the stub's Quaternion
		// multiply takes (0, 1, 0) to (1, 0, 0).
		Exit("ExitToLevel2", 0, 0, "Level2-4B", "Level2").transform.rotation = Quaternion.AngleAxis(-90, Vector3.forward);
		ScMageBossController boss = Enemy("MageBoss", 0, 2, 5).AddComponent<ScMageBossController>();
		boss.roamDuration = 2; boss.angleSpeed = 3; boss.speed = .2f;
		// The boss holds the fireball prefab made in Register, not a live object.
		boss.fireDuration = .3f; boss.totalFireballs = 3; boss.fireBall = fireBall;
		boss.flickerDuration = .1f; boss.flickerColors = new[] { new Color(1, 0, 0), new Color(1, 1, 1) };
		boss.preLaserDuration = 1; boss.laserObj = laser;
		Pit(1, 1);
	}

	// What every level holds: the GameManager's loader and the level's own copy, the managers, the camera and the player.
	static ScLevelManager Common(bool puzzle) {
		Make("GameManagerLoader", 0, 0).AddComponent<ScGameManagerLoader>().gameManager = gameManager;
		Make("GameManager", 0, 0, tag: "GameManager").AddComponent<ScGameManager>();
		Make("AnimationManager", 0, 0, tag: "AnimationManager").AddComponent<ScAnimationManager>();
		GameObject camera = Make("MainCamera", 0, 0, tag: "MainCamera");
		camera.AddComponent<Camera>(); camera.AddComponent<ScCameraManager>();
		Make("Map", 0, 0).AddComponent<ScMapManager>();
		GameObject player = Make("Player", 0, 0, "player", .16f, tag: "Player");
		ScPlayer sc = player.AddComponent<ScPlayer>();
		sc.health = 5; sc.bounceStr = .2f; sc.attackDuration = .2f;
		player.AddComponent<ScPlayerManager>().movementSpeed = 2;
		player.AddComponent<AudioSource>(); player.AddComponent<Rigidbody2D>();
		// The child names "sword" and "hammer" are the names ScPlayer.Attack looks for among the
		// player's children. The sword deals 1 damage and the hammer 2.
		ScPlayerSword sword = Weapon<ScPlayerSword>(player, "sword", 1);
		sword.colliders = Hitboxes(sword); sword.attackSound = Sound("sword_swing"); sword.boxExistanceDuration = .1f;
		ScPlayerHammer hammer = Weapon<ScPlayerHammer>(player, "hammer", 2);
		hammer.colliders = Hitboxes(hammer); hammer.attackSound = Sound("hammer_smash"); hammer.boxExistanceDuration = .1f;
		hammer.timeUntilHit = .2f;
		ScLevelManager level = Make("LevelManager", 0, 0).AddComponent<ScLevelManager>();
		level.clearConditionPuzzle = puzzle;
		return level;
	}

	/// <summary>
	/// A child of the player with a kinematic Rigidbody2D. The new() constraint is needed for
	/// AddComponent&lt;T&gt;.
	/// </summary>
	static T Weapon<T>(GameObject player, string name, int damage) where T : ScPlayerWeapon, new() {
		GameObject go = Make(name, 0, 0, parent: player.transform);
		go.AddComponent<Rigidbody2D>().isKinematic = true;
		T weapon = go.AddComponent<T>();
		weapon.damage = damage;
		return weapon;
	}

	// Up, down, left and right of the weapon, as the player faces.
	static GameObject[] Hitboxes(Component weapon) {
		// Index order up, down, left, right matches ScPlayer's facing values 0 to 3. Offsets of
		// .16 equal the box size, so each box sits right next to the weapon.
		float[] dx = { 0, 0, -.16f, .16f }, dy = { .16f, -.16f, 0, 0 };
		GameObject[] boxes = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			boxes[i] = Make(weapon.name + "Hitbox", dx[i], dy[i], weapon.name + "_hitbox", .16f, true, parent: weapon.transform);
			// Hitboxes start disabled.
			boxes[i].GetComponent<BoxCollider2D>().enabled = false;
			boxes[i].AddComponent<ScWeaponDebug>();
		}
		return boxes;
	}

	static ScExitScript Exit(string name, float x, float y, string connectsTo, string destination) {
		// A trigger box with the tag "Exit", so ScExitScript's OnTriggerEnter2D gets the player's
		// touch.
		ScExitScript exit = Make(name, x, y, "portal", .16f, true, "Exit").AddComponent<ScExitScript>();
		exit.connectsTo = connectsTo; exit.destination = destination;
		return exit;
	}

	// The door's body stays put; its child's collider blocks while it is closed.
	static void Door(string name, float x, float y, string key) {
		GameObject go = Make(name, x, y, "door_closed");
		ScDoor door = go.AddComponent<ScDoor>();
		door.openSprite = Art("door_open"); door.closedSprite = Art("door_closed"); door.openSound = Sound("door_open");
		door.lockedByKey = key != null; door.keyname = key;
		go.AddComponent<AudioSource>(); go.AddComponent<Rigidbody2D>().isKinematic = true;
		// A child at the door's own spot with a solid .16 box and no sprite.
		Make(name + "Blocker", x, y, box: .16f, parent: go.transform);
	}

	static GameObject Enemy(string name, float x, float y, int health) {
		// The sprite name is the lowercased object name; for example "RedSlime" gives "redslime".
		GameObject go = Make(name, x, y, name.ToLower(), .16f, tag: "Enemy");
		ScActor actor = go.AddComponent<ScActor>();
		actor.health = health; actor.bounceStr = .3f;
		go.AddComponent<Rigidbody2D>();
		return go;
	}

	static void Pit(float x, float y) {
		ScPit pit = Make("Pit", x, y, "pit", .16f, true).AddComponent<ScPit>();
		// Health 99 keeps the pit from being destroyed by a few hits.
		pit.damage = 1; pit.health = 99; pit.fallAnimation = fallAnimation;
	}

	// An object at (x, y), with a sprite and a square box collider where they are given.
	static GameObject Make(string name, float x, float y, string sprite = null, float box = 0, bool trigger = false,
			string tag = "Untagged", Transform parent = null, bool prefab = false) {
		GameObject go = new GameObject(name, prefab);
		go.tag = tag;
		// The parent is set before the position, so x and y are world coordinates and the stored
		// local offset is x, y minus the parent's position. For example, a hitbox at (.16, 0)
		// under a weapon made at the origin gets local (.16, 0).
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		if (sprite != null) { go.AddComponent<SpriteRenderer>().sprite = Art(sprite); }
		// A box of 0 (the default) adds no collider, and trigger is then ignored.
		if (box > 0) {
			BoxCollider2D collider = go.AddComponent<BoxCollider2D>();
			collider.size = new Vector2(box, box); collider.isTrigger = trigger;
		}
		return go;
	}

	/// <summary>
	/// Each call makes a new Sprite, so two calls with one name give distinct objects that share
	/// the name. Sound below works the same way.
	/// </summary>
	static Sprite Art(string name) => new Sprite { name = name };

	static AudioClip Sound(string name) => new AudioClip { name = name };
}
