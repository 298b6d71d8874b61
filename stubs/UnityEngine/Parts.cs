// Stand-in for the Unity engine, written for this project: the parts an object can hold. Drawing,
// sound and physics are reduced to what the scripts read back.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;

		/// <summary>Only "_Color" is used by the scripts: it sets color.</summary>
		public void SetColor(string property, Color value)
		{
			if (property == "_Color")
				color = value;
		}

		internal Material Copy() { return (Material)MemberwiseClone(); }
		public override string ToString() { return "Material " + color; }
	}

	public class Texture : Object
	{
		public float mipMapBias;
	}

	public class Texture2D : Texture
	{
		public int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Light : Behaviour { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public class Camera : Behaviour
	{
		/// <summary>Focal length in pixels: a vertical field of view of 60 degrees.</summary>
		static readonly float focal = Screen.height / 2 / (float)Math.Tan(Math.PI / 6);

		/// <summary>The enabled camera whose object is tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.tag == "MainCamera").Select(o => o.camera).FirstOrDefault(c => c != null && c.enabled); }
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			var local = new Vector3((point.x - Screen.width / 2) / focal, (point.y - Screen.height / 2) / focal, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		/// <summary>The inverse of ScreenPointToRay; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x / local.z * focal + Screen.width / 2, local.y / local.z * focal + Screen.height / 2, local.z);
		}
	}

	/// <summary>A box of the given size around its object's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = new Vector3(1, 1, 1);

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			if (!enabled)
				return false;
			Vector3 min = transform.position - size / 2, max = transform.position + size / 2;
			float near = 0, far = maxDistance;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
					return false;
			}
			hitInfo.point = ray.origin + ray.direction * near;
			return true;
		}
	}

	public class MeshCollider : Collider { }

	public class SphereCollider : Collider { }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;
		internal Vector3 force;

		public void AddForce(Vector3 f) { force += f; }

		/// <summary>Turns the frame's force and gravity into velocity, and velocity into position.</summary>
		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity += (force / mass + (useGravity ? new Vector3(0, -9.81f, 0) : Vector3.zero)) * dt;
				transform.position += velocity * dt;
			}
			force = Vector3.zero;
		}
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
}
