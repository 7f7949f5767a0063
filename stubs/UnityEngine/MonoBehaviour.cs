// Stand-in for Unity's components and script base class: messages are called by name, and
// coroutines, Invoke and InvokeRepeating run on Engine's scaled clock.
using System.Collections;
using System.Reflection;

namespace UnityEngine {

	public class Component : Object {

		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool started;

		// Unity finds Start, Update, OnCollision* and sent messages by name, private or not.
		internal void Call(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			if(method!=null)
			{
				method.Invoke(this, args);
			}
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(routine);
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(Repeat(methodName, time, -1));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Repeat(methodName, time, repeatRate));
		}

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while(true)
			{
				Call(methodName);
				if(repeatRate<0)
				{
					yield break;
				}
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
