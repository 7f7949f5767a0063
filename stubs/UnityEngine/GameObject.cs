// Stand-in for Unity's scene objects: a flat list of named objects, each with a transform and
// components. Only what the game's scripts and the example host call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		public string name;

		/// <summary>
		/// An object goes from the scene with all its children.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject.scene.RemoveAll(o => o.transform.IsChildOf(((GameObject)obj).transform));
		}

		// Prefabs are blank, so a copy is a new empty object of the same name.
		public static Object Instantiate(Object original)
		{
			return new GameObject(original.name+"(Clone)");
		}
	}

	public class GameObject : Object {

		internal static List<GameObject> scene = new List<GameObject>();
		List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			activeSelf = true;
			scene.Add(this);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent==null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		internal IEnumerable<MonoBehaviour> behaviours { get { return components.OfType<MonoBehaviour>().ToList(); } }

		public void SendMessage(string methodName, object value)
		{
			foreach(MonoBehaviour b in behaviours)
			{
				b.Call(methodName, value);
			}
		}

		// Only active objects are found.
		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(o => o.name==name && o.activeInHierarchy);
		}
	}

	public class Transform {

		public GameObject gameObject;
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1,1,1);
		public Vector3 localEulerAngles;

		public Vector3 position {
			get { return parent==null ? localPosition : parent.position+localPosition; }
			set { localPosition = parent==null ? value : value-parent.position; }
		}

		IEnumerable<GameObject> children { get { return GameObject.scene.Where(o => o.transform.parent==this); } }
		public int childCount { get { return children.Count(); } }

		public Transform GetChild(int index)
		{
			return children.ElementAt(index).transform;
		}

		// True for the transform itself too, as in Unity.
		public bool IsChildOf(Transform t)
		{
			return this==t || (parent!=null && parent.IsChildOf(t));
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x+b.x, a.y+b.y, a.z+b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x-b.x, a.y-b.y, a.z-b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x*d, a.y*d, a.z*d); }
	}
}
