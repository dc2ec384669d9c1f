// Stand-in for the Unity 4 engine (UnityEngine), not Unity itself: assets and built-in components. Nothing is
// rendered, heard or simulated; sounds, lights and particles are reported to the host's writer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;

		public bool isPlaying { get; private set; }

		static void Sound(string what, AudioClip c)
		{
			Engine.Report("Sound: " + what + " " + (c == null ? "none" : c.name));
		}

		public void Play()
		{
			isPlaying = true;
			Sound("Play", clip);
		}

		public void Stop()
		{
			isPlaying = false;
			Sound("Stop", clip);
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip c, float volumeScale = 1f)
		{
			Sound("PlayOneShot", c);
		}

		public static void PlayClipAtPoint(AudioClip c, Vector3 position)
		{
			Sound("PlayClipAtPoint", c);
		}
	}

	// No controller: parameters are kept, no state is ever current.
	public class Animator : Component
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }

		public bool GetBool(string name)
		{
			object v;
			return parameters.TryGetValue(name, out v) && (bool)v;
		}

		public void StopPlayback()
		{
			Engine.Report("Animator stopped: " + gameObject.name);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}
	}

	public struct AnimatorStateInfo
	{
		public bool IsName(string name)
		{
			return false;
		}
	}

	// Walks its transform straight toward the destination; velocity is that motion.
	public class NavMeshAgent : Component
	{
		public float speed = 3.5f;
		public int avoidancePriority = 50;
		Vector3? destination;
		bool stopped;

		public Vector3 velocity { get; private set; }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		// Halts on the path until Resume; a new destination does not resume.
		public void Stop()
		{
			stopped = true;
			velocity = Vector3.zero;
		}

		public void Resume()
		{
			stopped = false;
		}

		internal void Step()
		{
			if (Time.deltaTime == 0)
				return;
			velocity = Vector3.zero;
			if (destination == null || speed <= 0 || stopped)
				return;
			var d = destination.Value - transform.position;
			float step = speed * Time.deltaTime;
			if (d.magnitude <= step)
				destination = null;
			else
				d = d.normalized * step;
			transform.position += d;
			velocity = d / Time.deltaTime;
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}

	public class CharacterController : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Transform transform;
	}

	public static class Physics
	{
		// The nearest enabled collider's box (BoxCollider's size and center, else a unit box) that the ray enters.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = distance };
			var dir = direction.normalized;
			bool hit = false;
			foreach (var c in Engine.All<Collider>())
			{
				var box = c as BoxCollider;
				var o = origin - c.transform.position - (box == null ? Vector3.zero : box.center);
				var half = (box == null ? Vector3.one : box.size) * 0.5f;
				float near = 0, far = hitInfo.distance;
				int axis = -1;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(dir[i]) < 1e-6f)
					{
						if (Math.Abs(o[i]) > half[i]) near = far + 1;
						continue;
					}
					float t1 = (-half[i] - o[i]) / dir[i], t2 = (half[i] - o[i]) / dir[i];
					if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (axis < 0 || near > far)
					continue;
				var normal = new Vector3(axis == 0 ? 1 : 0, axis == 1 ? 1 : 0, axis == 2 ? 1 : 0) * (dir[axis] > 0 ? -1 : 1);
				hitInfo = new RaycastHit { point = origin + dir * near, normal = normal, distance = near, transform = c.transform };
				hit = true;
			}
			return hit;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 force { get; private set; }

		public void AddForce(Vector3 f)
		{
			force += f;
		}
	}

	public class Light : Component
	{
		public override bool enabled
		{
			get { return on; }
			set
			{
				on = value;
				if (gameObject.activeInHierarchy) Engine.Report("Light " + (value ? "on: " : "off: ") + gameObject.name);
			}
		}
	}

	public class ParticleEmitter : Component
	{
		public void Emit()
		{
			Engine.Report("Emit: " + gameObject.name);
		}
	}

	// pixelInset: screen pixels, from the bottom left.
	public class GUITexture : Component
	{
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}
	}
}
