/*
 * Runs the game from the console. It registers and loads the first level, then handles one line at
 * a time: the first pass plays "wait 2" before any input is read, and the loop ends when input
 * runs out. Play parses a line into a command and a frame count, sets Input before each
 * Engine.Frame, and Show prints the scene, whether it is cleared, the player's state and every
 * enabled sprite.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: plays Unity's part. Loads the first level, then holds each typed command's input
// for its count of frames and prints what the screen shows.
public static class Program {
	/// <summary>
	/// The first four entries line up with directions; entries 4 and 5 are the fire buttons.
	/// </summary>
	static readonly string[] commands = { "up", "down", "left", "right", "fire1", "fire2", "wait" };
	static readonly Vector2[] directions = { new Vector2(0, 1), new Vector2(0, -1), new Vector2(-1, 0), new Vector2(1, 0) };

	static void Main() {
		Levels.Register();
		SceneManager.LoadScene("Level1");
		for (string line = "wait 2"; line != null; line = System.Console.ReadLine()) {
			if (Play(line)) {
				Show();
			} else {
				System.Console.WriteLine("commands: up, down, left, right, fire1, fire2 or wait, then a count of frames (1 if none)");
			}
		}
	}

	// A button is pressed in the first of its frames.
	public static bool Play(string line) {
		string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		int command = words.Length == 0 ? -1 : System.Array.IndexOf(commands, words[0]);
		// A count of zero or below passes this check but runs no frames.
		if (command < 0 || words.Length > 2 || (words.Length == 2 && !int.TryParse(words[1], out frames))) { return false; }
		for (int i = 0; i < frames; i++) {
			Input.axes = command < directions.Length ? directions[command] : Vector2.zero;
			// "is 4 or 5" binds tighter than &&, so only the first frame of fire1 or fire2 sets
			// "Fire1" or "Fire2".
			Input.buttonDown = i == 0 && command is 4 or 5 ? "Fire" + (command - 3) : null;
			Engine.Frame();
		}
		return true;
	}

	static void Show() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		System.Console.WriteLine("== " + SceneManager.GetActiveScene().name + (ScGameManager.instance.IsLevelCleared() ? ", cleared" : ", not cleared")
			+ (player == null ? ", no player" : ", player health " + player.GetComponent<ScPlayer>().health + " at " + (Vector2)player.transform.position));
		foreach (SpriteRenderer r in Object.FindObjectsOfType<SpriteRenderer>()) {
			if (r.enabled) { System.Console.WriteLine("   " + r.name + " " + (Vector2)r.transform.position + " " + r.sprite?.name); }
		}
	}
}
