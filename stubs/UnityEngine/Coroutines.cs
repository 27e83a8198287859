// Stand-in for Unity's coroutines, yield instructions and Invoke timers (engine stand-in; no Unity here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction {
		internal bool done;
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0f; } }
	}

	public sealed class Coroutine : YieldInstruction {
		internal static readonly List<Coroutine> running = new List<Coroutine>();
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal bool done, stopped;
		object wait;
		int frame, fixedAt;
		bool atEnd;
		double until;

		// Runs the routine at once up to its first yield; null (and an error) if the object is inactive.
		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method) {
			if (routine == null) return null;
			if (!owner.go.inScene || !owner.go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
			running.Add(c);
			c.Step();
			return c;
		}

		void Step() {
			object y;
			try {
				if (!routine.MoveNext()) { Finish(); return; }
				y = routine.Current;
			} catch (Exception e) {
				Debug.LogException(e);
				Finish();
				return;
			}
			if (stopped) return;
			if (y is IEnumerator) y = owner.StartCoroutine((IEnumerator)y);
			wait = y;
			frame = Time.frameCount;
			fixedAt = Time.fixedSteps;
			atEnd = EngineHost.endOfFrame;
			WaitForSeconds w = y as WaitForSeconds;
			if (w != null) until = Time.now + w.seconds;
		}

		// A finished routine resumes at once the routines that wait for it.
		void Finish() {
			done = true;
			running.Remove(this);
			foreach (Coroutine c in running.ToArray()) if (c.wait == this && !c.stopped) c.Step();
		}

		// phase: 0 after Update, 1 after a fixed step, 2 end of frame.
		bool Ready(int phase) {
			if (wait is WaitForFixedUpdate) return phase == 1 && Time.fixedSteps > fixedAt;
			if (wait is WaitForEndOfFrame) return phase == 2 && (Time.frameCount > frame || !atEnd);
			if (phase != 0 || Time.frameCount <= frame) return false;
			if (wait is WaitForSeconds) return Time.now + 1e-6 >= until;
			if (wait is Coroutine) return ((Coroutine)wait).done;
			if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
			if (wait is WWW) return ((WWW)wait).isDone;
			return true;
		}

		internal static void Run(int phase) {
			foreach (Coroutine c in running.ToArray()) if (!c.stopped && c.Ready(phase)) c.Step();
		}

		internal static void StopWhere(Predicate<Coroutine> match) {
			foreach (Coroutine c in running.ToArray()) if (match(c)) { c.stopped = true; running.Remove(c); }
		}
	}

	// A pending MonoBehaviour.Invoke / InvokeRepeating call (scaled time).
	internal sealed class Invocation {
		internal static readonly List<Invocation> list = new List<Invocation>();
		internal MonoBehaviour owner;
		internal string method;
		internal double due;
		internal float repeat;

		internal static void Run() {
			foreach (Invocation i in list.ToArray()) {
				if (!list.Contains(i) || Time.now + 1e-6 < i.due) continue;
				if (i.repeat > 0f) i.due += i.repeat; else list.Remove(i);
				System.Reflection.MethodInfo m = EngineHost.FindMethod(i.owner.GetType(), i.method, null);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else EngineHost.Call(i.owner, m, null);
			}
		}
	}
}
