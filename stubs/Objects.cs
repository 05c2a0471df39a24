// Заглушка вместо UnityEngine: объекты сцены, компоненты, Transform, коллайдеры и Physics.Raycast
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// все компоненты типа T на сцене, в порядке создания
		public static T[] FindObjectsOfType<T>() where T : Component => GameObject.all.SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Matches any object by exact name, and the first created wins. Unity's GameObject.Find
		/// skips inactive objects and treats '/' as a path.
		/// </summary>
		public static GameObject Find(string name) => all.Find(g => g.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public Animation animation => gameObject.animation;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Camera : Behaviour { }

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class AnimationClip : Object { }

	// без масштаба: мировая поза = поза родителя * локальная
	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
	}

	// коробка по осям с центром в позиции объекта
	public class Collider : Component
	{
		/// <summary>
		/// Every collider here is an axis-aligned box with its own size that ignores rotation. In
		/// Unity, Collider itself has no size, and BoxCollider boxes turn with their transform.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y && Math.Abs(d.z) * 2 < size.z + other.size.z;
		}

		// расстояние, на котором луч входит в коробку; коробка с началом луча внутри не задевается
		internal float enter(Ray ray)
		{
			Vector3 c = transform.position;
			float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] h = { size.x / 2, size.y / 2, size.z / 2 };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (Math.Abs(o[i]) > h[i])
						return float.NaN;
					continue;
				}
				float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near > 0 && near <= far ? near : float.NaN;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction * (1 / direction.magnitude);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// ближайшая коробка на луче в пределах distance (триггеры тоже, если не сказано иначе)
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, bool triggers = true)
		{
			hit = new RaycastHit();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				float t = c.enter(ray);
				if ((triggers || !c.isTrigger) && t <= distance)
				{
					distance = t;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}
}
