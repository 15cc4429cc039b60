// Engine stand-in: MonoBehaviour with Awake/Start/Update called by the Player's frame loop, and
// coroutines started by enumerator or by method name (non-public methods too), and stopped by
// that name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal void DoAwake()
		{
			if (awoken) return;
			awoken = true;
			Player.Call(this, "Awake");
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Run(routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			var method = Player.FindMethod(GetType(), methodName, value);
			if (method == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object[] args = method.GetParameters().Length == 0 ? new object[0] : new[] { value };
			return Run((IEnumerator)Player.Invoke(this, method, args), methodName);
		}

		/// <summary>Stops the coroutines started by this method name, as Unity does.</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in coroutines) if (co.name == methodName) co.done = true;
		}

		Coroutine Run(IEnumerator routine, string name)
		{
			var co = new Coroutine(this, routine) { name = name };
			coroutines.Add(co);
			co.Step();
			return co;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		double resumeAt;
		Coroutine waitFor;
		internal bool done;
		internal string name;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			if (routine == null) done = true; else stack.Push(routine);
		}

		internal bool Ready
		{
			get { return !done && Time.time >= resumeAt && (waitFor == null || waitFor.done); }
		}

		/// <summary>Runs to the next yield; stops for good when its script's object is gone or inactive.</summary>
		internal void Step()
		{
			waitFor = null;
			while (!done)
			{
				if (!owner || !owner.gameObject.activeInHierarchy) { done = true; return; }
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (System.Exception e) { Player.Report(e); done = true; return; }
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) done = true;
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator) { stack.Push((IEnumerator)current); continue; }
				if (current is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)current).seconds - 1e-6;
				else if (current is Coroutine) waitFor = (Coroutine)current;
				else resumeAt = Time.time + 1e-6;
				return;
			}
		}
	}
}
