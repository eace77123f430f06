// Stand-in for the Unity engine: the members the scripts call, plus components, messages, the Invoke
// clock and level loads, which the example and tests drive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static void DontDestroyOnLoad (GameObject target) => target.kept = true;

		public static void Destroy (GameObject gameObject)
		{
			Console.WriteLine ("Destroyed " + string.Join (", ", gameObject.components.Select (component => component.GetType ().Name)));
			gameObject.destroyed = true;
			GameObject.scene.Remove (gameObject);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new ();
		internal List<MonoBehaviour> components = new ();
		internal bool kept, destroyed;

		public GameObject () => scene.Add (this);

		// Awake runs at once; Start waits for the component's first frame.
		public T AddComponent<T> () where T : MonoBehaviour, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			component.Call ("Awake");
			Time.starting.Add (component);
			return component;
		}

		public void SendMessage (string methodName, params object[] args)
		{
			foreach (MonoBehaviour component in components.ToArray ()) {
				component.Call (methodName, args);
			}
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject { get; internal set; }

		public static void print (object message) => Console.WriteLine (message);

		public void Invoke (string methodName, float time) => Time.invokes.Add ((Time.now + time, this, methodName));

		internal void Call (string methodName, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && !gameObject.destroyed) {
				method.Invoke (this, args.Length == 0 ? null : args);
			}
		}
	}

	// The engine's clock, moved on by the host: each call is a frame, then the Invokes that fall due.
	public static class Time
	{
		internal static float now;
		internal static List<(float at, MonoBehaviour component, string methodName)> invokes = new ();
		internal static List<MonoBehaviour> starting = new ();
		internal static int? loadedLevel;

		public static void Advance (float seconds)
		{
			if (loadedLevel is int level) {
				loadedLevel = null;
				foreach (GameObject gameObject in GameObject.scene.ToArray ()) {
					gameObject.SendMessage ("OnLevelWasLoaded", level);
				}
			}
			MonoBehaviour[] starts = starting.ToArray ();
			starting.Clear ();
			foreach (MonoBehaviour component in starts) {
				component.Call ("Start");
			}
			float end = now + seconds;
			while (invokes.Count > 0) {
				var due = invokes.MinBy (invoke => invoke.at);
				if (due.at > end) {
					break;
				}
				invokes.Remove (due);
				now = due.at;
				due.component.Call (due.methodName);
			}
			now = end;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Application
	{
		public static void OpenURL (string url) => Console.WriteLine ("Opening " + url);

		// Objects not kept go now; the rest, and the new level's, hear OnLevelWasLoaded on the next frame.
		public static void LoadLevel (int level)
		{
			Console.WriteLine ("Loading level " + level);
			foreach (GameObject gameObject in GameObject.scene.Where (gameObject => !gameObject.kept).ToArray ()) {
				Object.Destroy (gameObject);
			}
			Time.loadedLevel = level;
		}
	}
}
