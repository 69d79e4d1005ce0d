// Stand-in for Unity's built-in components: an orthographic camera, box colliders and ray casts, a rigidbody with
// no gravity and no collisions of its own, GUI texts and textures, and animation, sound and particles that keep
// their state but draw and play nothing (a clip moves its object only where a scene says how).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => GameObject.live.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public static Camera mainCamera => main;

		float HalfWidth => orthographicSize * Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 p)
		{
			var c = transform.position;
			return new Ray(new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * HalfWidth, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(((p.x - c.x) / (2 * HalfWidth) + 0.5f) * Screen.width, ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;

		public Bounds bounds
		{
			get
			{
				Vector3 p = transform.position, s = transform.localScale;
				var half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
				return new Bounds { min = p - half, max = p + half };
			}
		}
	}

	public class BoxCollider : Collider { }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force) => velocity += force * (1 / 60f);
		public bool IsSleeping() => velocity.magnitude < 0.001f;
		public void WakeUp() { }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) => Raycast(ray.origin, ray.direction, out hitInfo, distance);

		// The nearest box of an active collider that the ray enters within the distance; boxes holding the origin are skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			if (direction.magnitude < 1e-5f) return false;
			foreach (var go in GameObject.live.Where(g => g.activeInHierarchy).ToList())
				foreach (var c in go.components.OfType<Collider>())
				{
					var b = c.bounds;
					float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
					float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
					float near = 0, far = distance;
					bool inside = true, miss = false;
					for (int i = 0; i < 3 && !miss; i++)
					{
						inside &= o[i] >= lo[i] && o[i] <= hi[i];
						if (Math.Abs(d[i]) < 1e-6f) { miss = o[i] < lo[i] || o[i] > hi[i]; continue; }
						float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
						miss = near > far;
					}
					if (!miss && !inside && near <= best) { best = near; hitInfo.collider = c; }
				}
			return hitInfo.collider != null;
		}
	}

	public class ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Vector3 impactForceSum;
		public ContactPoint[] contacts;
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text = "";
	}

	// HitTest: the point, as a fraction of the screen, falls in the box centred on the texture's position with its scale as size.
	public class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position, s = transform.localScale;
			return Math.Abs(screenPosition.x / Screen.width - p.x) <= Math.Abs(s.x) / 2 && Math.Abs(screenPosition.y / Screen.height - p.y) <= Math.Abs(s.y) / 2;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	// A clip animates nothing unless the scene that holds it gives it what it does to its object when it plays.
	public class AnimationClip : Object
	{
		internal Action<Transform> sample;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public AnimationClip clip;
		public bool isPlaying { get; private set; }

		public AnimationClip GetClip(string name)
		{
			if (!clips.TryGetValue(name, out var c)) clips[name] = c = new AnimationClip { name = name };
			return c;
		}
		public void Play() { isPlaying = true; clip?.sample?.Invoke(transform); }
		public bool Play(string animation) { clip = GetClip(animation); Play(); return true; }
		public void Stop() => isPlaying = false;
	}

	public class AudioSource : Behaviour
	{
		internal bool playOnAwake;
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class ParticleAnimator : Component
	{
		public bool autodestruct;
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		public Color color;
		public void SetColor(string propertyName, Color color) => this.color = color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}
}
