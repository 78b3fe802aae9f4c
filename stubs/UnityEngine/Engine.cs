// Stand-in for the Unity engine's player loop (no class of this name is in Unity): it holds the scene's
// objects and runs the frames as Unity does, for the host program (example/) and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly HashSet<Component> awakened = new HashSet<Component>();
		static readonly List<Object> destroying = new List<Object>();
		public static int frameCount;

		// Coroutines still running.
		public static int coroutineCount { get { return coroutines.Count; } }

		// Empties the scene and restarts the clocks of the frame loop.
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			awakened.Clear();
			destroying.Clear();
			frameCount = 0;
			Time.time = 0;
			GUI.Reset();
		}

		// One frame: Start for new components, FixedUpdate, Update, coroutines, OnGUI, end-of-frame coroutines.
		public static void Frame()
		{
			frameCount++;
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (!b.started && b.enabled)
				{
					b.started = true;
					Run(b, "Start");
				}
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.enabled && b.started)
					Run(b, "FixedUpdate");
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.enabled && b.started)
					Run(b, "Update");
			Resume(false);
			DestroyNow();
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.enabled && b.started)
					Run(b, "OnGUI");
			Resume(true);
			DestroyNow();
			Time.time += Time.deltaTime;
		}

		// Runs frames until the condition holds; false when that takes more than the seconds given.
		public static bool RunUntil(Func<bool> condition, float seconds)
		{
			float until = Time.realtimeSinceStartup + seconds;
			while (!condition())
			{
				if (Time.realtimeSinceStartup > until)
					return false;
				Frame();
			}
			return true;
		}

		static List<T> Live<T>() where T : Component
		{
			List<T> live = new List<T>();
			foreach (GameObject go in objects.ToList())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToList())
						if (c is T && !c.destroyed && awakened.Contains(c))
							live.Add((T)c);
			return live;
		}

		static void Run(MonoBehaviour b, string method)
		{
			if (b.destroyed)
				return;
			MethodInfo m = FindMethod(b.GetType(), method);
			if (m == null)
				return;
			object result;
			try
			{
				result = m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
				return;
			}
			if (result is IEnumerator)
				StartCoroutine(b, (IEnumerator)result);
		}

		// An exception thrown in a script's callback or coroutine step is printed and ends only that, as in Unity.
		static void LogException(Exception e)
		{
			Console.WriteLine(e);
		}

		// Main (the body of a UnityScript class) and Awake, once, when the component exists on an active object.
		internal static void Awaken(Component c)
		{
			if (awakened.Contains(c) || !c.gameObject.activeInHierarchy)
				return;
			awakened.Add(c);
			if (c is MonoBehaviour)
			{
				Run((MonoBehaviour)c, "Main");
				Run((MonoBehaviour)c, "Awake");
			}
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
					return m;
			}
			return null;
		}

		internal static Type FindType(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(className, false);
				if (t != null && typeof(Component).IsAssignableFrom(t))
					return t;
			}
			throw new ArgumentException("No component class named " + className);
		}

		internal static bool PathMatches(Transform t, string path)
		{
			string[] names = path.Trim('/').Split('/');
			for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.gameObject.name != names[i])
					return false;
			return !path.StartsWith("/") || t == null;
		}

		// Objects are destroyed after the frame's updates and at its end, as in Unity.
		internal static void Destroy(Object obj)
		{
			if (obj != null)
				destroying.Add(obj);
		}

		static void DestroyNow()
		{
			while (destroying.Count > 0)
			{
				List<Object> batch = destroying.ToList();
				destroying.Clear();
				foreach (Object obj in batch)
					DestroyNow(obj);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform)
					DestroyNow(child.gameObject);
				go.transform.parent = null;
				foreach (Component c in go.components.ToList())
					DestroyNow(c);
				objects.Remove(go);
			}
			else if (obj is Component)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(co => co.owner == c);
				if (c is MonoBehaviour && awakened.Contains(c))
					Run((MonoBehaviour)c, "OnDestroy");
			}
			obj.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			co.routines.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		// Resumes the coroutines whose wait is over: the frame ones after Update, the end-of-frame ones after OnGUI.
		static void Resume(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.resumeFrame > frameCount || (co.waitingFor is WaitForEndOfFrame) != endOfFrame)
					continue;
				if (co.waitingFor is Coroutine && !((Coroutine)co.waitingFor).done)
					continue;
				if (co.waitingFor is WWW && !((WWW)co.waitingFor).isDone)
					continue;
				Step(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		static void Step(Coroutine co)
		{
			while (co.routines.Count > 0)
			{
				if (co.owner.destroyed)
					break;
				IEnumerator routine = co.routines.Peek();
				bool more;
				try
				{
					more = routine.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e);
					break;
				}
				if (!more)
				{
					co.routines.Pop();
					continue;
				}
				object current = routine.Current;
				if (current is IEnumerator)
				{
					co.routines.Push((IEnumerator)current);
					continue;
				}
				co.waitingFor = current;
				co.resumeFrame = frameCount + 1;
				if (current is WaitForEndOfFrame || current is Coroutine || current is WWW)
					co.resumeFrame = frameCount;
				return;
			}
			co.done = true;
		}
	}
}
