// Stand-in for the UnityEngine engine's animation, sound, sprites and camera (not the engine
// itself): nothing is drawn or heard; the camera maps a fixed 960x640 screen at 32 pixels a unit.
namespace UnityEngine {

	public class Animator : Behaviour {

		public string lastTrigger;

		public void SetTrigger (string name) {
			lastTrigger = name;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;

		public void Play () {
		}

		public void PlayOneShot (AudioClip clip) {
		}

		public void PlayDelayed (float delay) {
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {

		public Sprite sprite;
	}

	public class Camera : Behaviour {

		const float pixelsPerUnit = 32, halfWidth = 480, halfHeight = 320;

		/// <summary>
		/// The active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent<Camera>()) return go.GetComponent<Camera>();
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 screen) {
			Vector3 at = transform.position;
			return new Vector3(at.x + (screen.x - halfWidth) / pixelsPerUnit, at.y + (screen.y - halfHeight) / pixelsPerUnit, at.z + screen.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 world) {
			Vector3 at = transform.position;
			return new Vector3((world.x - at.x) * pixelsPerUnit + halfWidth, (world.y - at.y) * pixelsPerUnit + halfHeight, world.z - at.z);
		}
	}
}
