// A stand-in for the Unity engine: sprites, sound, 2D physics parts, the camera, JSON, logging and input.
using System;
using System.Text.Json;

namespace UnityEngine {
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	// A run hears a sound as the clip's name on standard output.
	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Rigidbody2D attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody2D body = t.GetComponent<Rigidbody2D>();
					if (body != null) { return body; }
				}
				return null;
			}
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
	}

	// An orthographic view around the object tagged "MainCamera".
	public class Camera : Behaviour {
		public float orthographicSize = 5, aspect = 16f / 9;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 d = position - transform.position;
			return new Vector3(d.x / (2 * orthographicSize * aspect) + .5f, d.y / (2 * orthographicSize) + .5f, d.z);
		}
	}

	public static class JsonUtility {
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	// Answers what the host set for the frame.
	public static class Input {
		public static Vector2 axes;
		public static string buttonDown;
		public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? axes.x : axes.y;
		public static bool GetButtonDown(string buttonName) => buttonDown == buttonName;
	}
}
