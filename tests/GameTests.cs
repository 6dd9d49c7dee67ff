using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh at a level of the example and plays it with the host's commands.
public class GameTests {

	static ScGameManager Start(string level, string exitKey = "NewLevel") {
		if (ScGameManager.instance != null) { Object.Destroy(ScGameManager.instance.gameObject); }
		typeof(ScGameManager).GetField("exitKey", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, exitKey);
		typeof(ScGameManager).GetField("playerSave", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Levels.Register();
		SceneManager.LoadScene(level);
		Program.Play("wait");
		return ScGameManager.instance;
	}

	static GameObject Player => GameObject.FindGameObjectWithTag("Player");

	static T Find<T>(string name) where T : Component => Object.FindObjectsOfType<T>().Single(c => c.name == name);

	static string Sprite(Component c) => c.GetComponent<SpriteRenderer>().sprite.name;

	static float Distance(Component c) => (c.transform.position - Player.transform.position).magnitude;

	// What the frames print, such as the sounds.
	static string Heard(string command) {
		TextWriter stdout = System.Console.Out;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		Program.Play(command);
		System.Console.SetOut(stdout);
		return output.ToString();
	}

	[Fact]
	public void StartMakesOneGameManagerPutsThePlayerAtTheSpawnExitAndGrantsTheSword() {
		ScGameManager gameManager = Start("Level1");
		Assert.Single(GameObject.FindGameObjectsWithTag("GameManager"));
		Assert.Equal(.34f, Player.transform.position.y, 3);
		Assert.True(gameManager.HasWeapon("sword"));
	}

	[Fact]
	public void ExitLoadsItsDestinationWithThePlayersStateAndNoneStaysPut() {
		Start("Level1");
		Program.Play("down 12");
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
		Program.Play("up 12");
		Player.GetComponent<ScPlayer>().health = 3;
		Program.Play("right 68");
		Assert.Equal("Level2", SceneManager.GetActiveScene().name);
		Assert.Equal(3, Player.GetComponent<ScPlayer>().health);
		Assert.Equal(.34f, Player.transform.position.y, 2);
		Assert.InRange(Player.transform.position.x, 0, .5f);
	}

	[Fact]
	public void FlagsAndTempSavesAreKeptAndTheSaveLoadsBack() {
		ScGameManager gameManager = Start("Level1");
		Program.Play("wait");
		gameManager.SetFlag("bossDead", true);
		string save = gameManager.GetSave();
		gameManager.SetFlag("bossDead", false);
		gameManager.Load(save);
		Assert.True(gameManager.GetFlag("bossDead"));
		Assert.False(gameManager.GetFlag("unknown"));
		gameManager.AddTempSave("Block", "place");
		Assert.Equal("place", gameManager.GetTempSave("Block"));
		Assert.Equal("", gameManager.GetTempSave("Other"));
	}

	[Fact]
	public void PlayerOnTheButtonClearsTheLevelAndShowsTheOnSprite() {
		ScGameManager gameManager = Start("Level1");
		Program.Play("right 24");
		Assert.True(gameManager.IsLevelCleared());
		Assert.Equal("button_on", Sprite(Find<ScButton>("Button")));
	}

	[Fact]
	public void NonStickyButtonLeftUnclearsTurnsOffAndClosesTheDoor() {
		ScGameManager gameManager = Start("Level1");
		ScButton button = Find<ScButton>("Button");
		button.stickySprite = false;
		button.stickyEffect = false;
		Program.Play("right 24");
		Program.Play("wait 2");
		Assert.Equal("door_open", Sprite(Find<ScDoor>("Door")));
		Program.Play("left 10");
		Assert.False(gameManager.IsLevelCleared());
		Assert.Equal("button_off", Sprite(button));
		Assert.Equal("door_closed", Sprite(Find<ScDoor>("Door")));
	}

	[Fact]
	public void BlockPushedOntoTheButtonIsBackThereWhenTheLevelIsEnteredAgain() {
		ScGameManager gameManager = Start("Level1");
		Program.Play("up 25");
		Program.Play("right 25");
		Program.Play("down 40");
		Assert.True(gameManager.IsLevelCleared());
		gameManager.RequestLevelChange("Level1", "NewLevel");
		Program.Play("wait 2");
		Assert.InRange(Find<ScPushableBlock>("Block").transform.position.y, .4f, .5f);
	}

	[Fact]
	public void DoorOpensWithItsSoundWhenTheLevelIsCleared() {
		ScGameManager gameManager = Start("Level1");
		Program.Play("wait");
		gameManager.SetLevelCleared();
		string heard = Heard("wait 3");
		ScDoor door = Find<ScDoor>("Door");
		Assert.Equal("door_open", Sprite(door));
		Assert.False(door.transform.GetChild(0).GetComponent<Collider2D>().enabled);
		Assert.Contains("sound: door_open", heard);
	}

	[Fact]
	public void KeyDoorBlocksAndOpensOnlyForAPlayerHoldingItsKey() {
		ScGameManager gameManager = Start("Level1");
		Player.transform.position = new Vector3(-1.5f, .34f, 0);
		Program.Play("left 15");
		Assert.Equal("door_closed", Sprite(Find<ScDoor>("KeyDoor")));
		Assert.True(Player.transform.position.x > -1.85f);
		gameManager.AddKey("silver");
		Program.Play("right 3");
		Program.Play("left 5");
		Program.Play("wait 2");
		Assert.Equal("door_open", Sprite(Find<ScDoor>("KeyDoor")));
	}

	[Fact]
	public void PlayerPicksUpTheKey() {
		ScGameManager gameManager = Start("Level1");
		Program.Play("left 24");
		Assert.True(gameManager.HasKey("silver"));
		Assert.Empty(Object.FindObjectsOfType<ScKeyScript>());
	}

	[Fact]
	public void ClearConditionsPuzzleWaitsEnemiesClearWhenNoneIsLeftNoneSetClearsAtStart() {
		ScGameManager gameManager = Start("Level1");
		Program.Play("wait 2");
		Assert.False(gameManager.IsLevelCleared());
		gameManager = Start("Level2", "Level1-Level2");
		Program.Play("wait");
		Assert.False(gameManager.IsLevelCleared());
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
			enemy.GetComponent<ScActor>().Damage(99);
		}
		Program.Play("wait 2");
		Assert.True(gameManager.IsLevelCleared());
		gameManager = Start("Level1");
		Find<ScLevelManager>("LevelManager").clearConditionPuzzle = false;
		Program.Play("wait");
		Assert.True(gameManager.IsLevelCleared());
	}

	[Fact]
	public void EnemiesOfAClearedLevelAreRemovedWhenItIsEntered() {
		ScGameManager gameManager = Start("Level2", "Level1-Level2");
		gameManager.SetLevelCleared();
		gameManager.RequestLevelChange("Level2", "Level1-Level2");
		Program.Play("wait 3");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
	}

	[Fact]
	public void PlayerMovesAtItsSpeedAndNotWhileStunned() {
		Start("Level1");
		Program.Play("left 11");
		Assert.Equal(-10 * Find<ScPlayerManager>("Player").movementSpeed * .02f, Player.transform.position.x, 3);
		Player.GetComponent<ScPlayer>().Stun(1);
		Program.Play("wait");
		float x = Player.transform.position.x;
		Program.Play("left 20");
		Assert.Equal(x, Player.transform.position.x);
		Program.Play("wait 40");
		Program.Play("left 5");
		Assert.True(Player.transform.position.x < x);
	}

	[Fact]
	public void SwordHitsAtOnceTheHammerAfterItsDelayOnlyOnceGranted() {
		ScGameManager gameManager = Start("Level1");
		Program.Play("right");
		Assert.Contains("sound: sword_swing", Heard("fire1"));
		GameObject right = Find<ScPlayerSword>("sword").colliders[3];
		Assert.True(right.GetComponent<Collider2D>().enabled);
		Assert.True(right.GetComponent<SpriteRenderer>().enabled);
		Program.Play("wait 10");
		Assert.False(right.GetComponent<Collider2D>().enabled);
		Assert.False(right.GetComponent<SpriteRenderer>().enabled);
		Assert.DoesNotContain("hammer", Heard("fire2 20"));
		gameManager.SetWeapon("hammer", true);
		Assert.DoesNotContain("hammer", Heard("fire2 5"));
		Assert.Contains("sound: hammer_smash", Heard("wait 10"));
		Program.Play("left");
		Program.Play("fire2 20");
		Assert.False(Find<ScPlayerHammer>("hammer").colliders[3].GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void SwordHitDamagesAndPushesBackAndNoHealthLeftRemoves() {
		Start("Level2", "Level1-Level2");
		Program.Play("right");
		ScActor skeleton = Find<ScActor>("Skeleton");
		skeleton.transform.position = Player.transform.position + new Vector3(.2f, 0, 0);
		Program.Play("fire1 2");
		Assert.Equal(1, skeleton.health);
		Assert.True(Distance(skeleton) > .4f);
		skeleton.Damage(1);
		Program.Play("wait");
		Assert.True(skeleton == null);
	}

	[Fact]
	public void SkeletonChasesAndTheRedSlimeRoamsTowardThePlayerThenRests() {
		Start("Level2", "Level1-Level2");
		ScActor skeleton = Find<ScActor>("Skeleton"), slime = Find<ScActor>("RedSlime");
		float skeletonGap = Distance(skeleton), slimeGap = Distance(slime);
		Program.Play("wait 40");
		Assert.True(Distance(skeleton) < skeletonGap);
		Assert.True(Distance(slime) < slimeGap);
		Program.Play("wait 15");
		Vector3 resting = slime.transform.position;
		Program.Play("wait 5");
		Assert.Equal(resting, slime.transform.position);
	}

	[Fact]
	public void MageBossHurtsWithFireballsSweepsLasersRoamsAgainAndItsDeathClearsTheLevel() {
		ScGameManager gameManager = Start("4B", "Level2-4B");
		ScPlayer player = Player.GetComponent<ScPlayer>();
		player.health = 1000;
		ScActor boss = Find<ScActor>("MageBoss");
		bool lasers = false;
		for (int i = 0; i < 3000 && !(lasers && boss.bounceStr == 5 && player.health < 1000); i++) {
			Program.Play("wait");
			lasers |= Object.FindObjectsOfType<ScLaser>().Length == 4;
			foreach (SpriteRenderer piece in Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.name == "LaserPiece(Clone)")) {
				Assert.InRange(((Vector2)(piece.transform.position - boss.transform.position)).magnitude, 0, 1.1f);
			}
		}
		Assert.True(player.health < 1000);
		Assert.True(lasers);
		Assert.Equal(5, boss.bounceStr);
		boss.Damage(99);
		Program.Play("wait");
		Assert.True(gameManager.IsLevelCleared());
	}

	[Fact]
	public void PitHurtsStunsAndPutsThePlayerBackAtTheSpawn() {
		Start("Level1");
		Program.Play("down 25");
		ScPlayer player = Player.GetComponent<ScPlayer>();
		Assert.Equal(4, player.health);
		Assert.Equal(.34f, player.transform.position.y, 3);
		Program.Play("left 10");
		Assert.Equal(0, player.transform.position.x, 3);
	}

	[Fact]
	public void PitKillsAnEnemyExceptInLevel4B() {
		Start("Level2", "Level1-Level2");
		ScActor skeleton = Find<ScActor>("Skeleton");
		skeleton.transform.position = Find<ScPit>("Pit").transform.position;
		Program.Play("wait 2");
		Assert.True(skeleton == null);
		Start("4B", "Level2-4B");
		ScActor boss = Find<ScActor>("MageBoss");
		boss.transform.position = Find<ScPit>("Pit").transform.position;
		Program.Play("wait 2");
		Assert.True(boss != null);
	}

	[Fact]
	public void FallAnimationCyclesOnTheTickAndGoesAwayAfterItsTime() {
		Start("Level1");
		Program.Play("down 22");
		ScStaticAnimation fall = Object.FindObjectsOfType<ScStaticAnimation>().Single();
		HashSet<string> shown = new HashSet<string>();
		for (int i = 0; i < 12; i++) {
			Program.Play("wait");
			shown.Add(Sprite(fall));
		}
		Assert.Equal(2, shown.Count);
		Program.Play("wait 20");
		Assert.True(fall == null);
	}
}
