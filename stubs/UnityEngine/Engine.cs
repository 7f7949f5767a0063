// Stand-in for Unity's player loop, clock, physics, animation, PlayerPrefs and Resources: the
// host lays out a scene, then runs it one frame at a time, 30 frames a second.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Engine {

		static double now;
		static List<KeyValuePair<double, IEnumerator>> routines = new List<KeyValuePair<double, IEnumerator>>();

		public static void Clear()
		{
			GameObject.scene.Clear();
			routines.Clear();
			now = 0;
			Time.timeScale = 1;
		}

		// A routine runs to its next yield, then waits its WaitForSeconds on the scaled clock.
		internal static void Run(IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add(new KeyValuePair<double, IEnumerator>(now+(wait==null ? 0 : wait.seconds), routine));
			}
		}

		public static void Frame()
		{
			Time.deltaTime = Time.timeScale/30;
			List<MonoBehaviour> live = GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.behaviours).ToList();
			foreach(MonoBehaviour b in live.Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach(MonoBehaviour b in live.Where(b => b.enabled))
			{
				b.Call("Update");
			}

			now += Time.deltaTime;
			foreach(KeyValuePair<double, IEnumerator> due in routines.Where(r => r.Key<=now).ToList())
			{
				routines.Remove(due);
				Run(due.Value);
			}

			// Mass 1: velocity grows by gravity plus the constant force.
			foreach(GameObject o in GameObject.scene.ToList())
			{
				Rigidbody body = o.GetComponent<Rigidbody>();
				if(body!=null && !body.isKinematic)
				{
					ConstantForce push = o.GetComponent<ConstantForce>();
					body.velocity += (Physics.gravity+(push==null ? new Vector3() : push.force))*Time.deltaTime;
					o.transform.position += body.velocity*Time.deltaTime;
				}
			}
		}
	}

	public static class Time {

		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Physics {

		public static Vector3 gravity = new Vector3(0,-9.81f,0);
	}

	public class Rigidbody : Component {

		public bool isKinematic;
		public Vector3 velocity;
	}

	public class ConstantForce : Behaviour {

		public Vector3 force;
	}

	public class Collision {

		public GameObject gameObject;
	}

	// There are no clips here: playing one shows nothing.
	public class Animation : Behaviour {

		public void Play()
		{
		}

		public void Play(string animation)
		{
		}
	}

	// Whole numbers kept as key=value lines in a file beside the build.
	public static class PlayerPrefs {

		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> Read()
		{
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key+"="+p.Value));
		}
	}

	// Prefabs are the blank files under Resources/ beside the build.
	public static class Resources {

		public static Object Load(string path)
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path+".prefab")) ? new Object { name = path } : null;
		}
	}
}
