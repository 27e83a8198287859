// Stand-in for the Unity wiki "Advanced C# Messenger" (Messenger, Messenger<T>, Messenger<T,U>): a real event bus keyed by name.
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);

public enum MessengerMode {
	DONT_REQUIRE_LISTENER,
	REQUIRE_LISTENER,
}

// One table for every arity, so a name always carries one signature.
static internal class MessengerInternal {
	public const MessengerMode DEFAULT_MODE = MessengerMode.REQUIRE_LISTENER;
	static readonly Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	public static void Add(string eventType, Delegate listener) {
		Delegate d;
		eventTable.TryGetValue(eventType, out d);
		if (d != null && d.GetType() != listener.GetType()) {
			// The stub throws ArgumentException here, and at 633 and 649 it throws the standard
			// exceptions ArgumentException and InvalidOperationException; the wiki messenger
			// throws its own ListenerException and BroadcastException types.
			throw new ArgumentException(string.Format("Attempting to add listener with inconsistent signature for event type \"{0}\". Current listeners have type {1} and listener being added has type {2}", eventType, d.GetType().Name, listener.GetType().Name));
		}
		eventTable[eventType] = Delegate.Combine(d, listener);
	}

	// Removing an unknown listener does nothing (as `-=` does); a wrong signature is an error.
	public static void Remove(string eventType, Delegate listener) {
		Delegate d;
		if (!eventTable.TryGetValue(eventType, out d)) return;
		if (d.GetType() != listener.GetType()) {
			throw new ArgumentException(string.Format("Attempting to remove listener with inconsistent signature for event type \"{0}\". Current listeners have type {1} and listener being removed has type {2}", eventType, d.GetType().Name, listener.GetType().Name));
		}
		d = Delegate.Remove(d, listener);
		if (d == null) eventTable.Remove(eventType);
		else eventTable[eventType] = d;
	}

	// The delegate is immutable: invoking it walks a snapshot, so listeners may add or remove during a broadcast.
	public static T Get<T>(string eventType, MessengerMode mode) where T : Delegate {
		Delegate d;
		if (!eventTable.TryGetValue(eventType, out d)) {
			// Where no listener is registered, this stub logs an error and returns null, so the
			// broadcast does nothing; the wiki messenger throws a BroadcastException in
			// REQUIRE_LISTENER mode.
			if (mode == MessengerMode.REQUIRE_LISTENER) Debug.LogError(string.Format("Broadcasting message \"{0}\" but no listener found.", eventType));
			return null;
		}
		T callback = d as T;
		if (callback == null) {
			throw new InvalidOperationException(string.Format("Broadcasting message \"{0}\" but listeners have a different signature ({1}) than the broadcaster ({2}).", eventType, d.GetType().Name, typeof(T).Name));
		}
		return callback;
	}

	public static void Clear() {
		eventTable.Clear();
	}
}

static public class Messenger {
	static public void AddListener(string eventType, Callback handler) { MessengerInternal.Add(eventType, handler); }
	static public void RemoveListener(string eventType, Callback handler) { MessengerInternal.Remove(eventType, handler); }
	static public void Broadcast(string eventType) { Broadcast(eventType, MessengerInternal.DEFAULT_MODE); }
	static public void Broadcast(string eventType, MessengerMode mode) {
		Callback callback = MessengerInternal.Get<Callback>(eventType, mode);
		if (callback != null) callback();
	}

	// Removes every listener of every event and arity (there is no permanent mark here); tests call it between runs.
	static public void Cleanup() { MessengerInternal.Clear(); }
}

static public class Messenger<T> {
	static public void AddListener(string eventType, Callback<T> handler) { MessengerInternal.Add(eventType, handler); }
	static public void RemoveListener(string eventType, Callback<T> handler) { MessengerInternal.Remove(eventType, handler); }
	static public void Broadcast(string eventType, T arg1) { Broadcast(eventType, arg1, MessengerInternal.DEFAULT_MODE); }
	static public void Broadcast(string eventType, T arg1, MessengerMode mode) {
		Callback<T> callback = MessengerInternal.Get<Callback<T>>(eventType, mode);
		if (callback != null) callback(arg1);
	}
}

static public class Messenger<T, U> {
	static public void AddListener(string eventType, Callback<T, U> handler) { MessengerInternal.Add(eventType, handler); }
	static public void RemoveListener(string eventType, Callback<T, U> handler) { MessengerInternal.Remove(eventType, handler); }
	static public void Broadcast(string eventType, T arg1, U arg2) { Broadcast(eventType, arg1, arg2, MessengerInternal.DEFAULT_MODE); }
	static public void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode) {
		Callback<T, U> callback = MessengerInternal.Get<Callback<T, U>>(eventType, mode);
		if (callback != null) callback(arg1, arg2);
	}
}
