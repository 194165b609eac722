// Stand-in for Unity's Java bridge on Android (AndroidJavaObject / AndroidJavaClass; no device here):
// each call is printed and appended to AndroidJavaObject.calls. A call's result is a new bridge object when
// an object is asked for, the member's name when a string is asked for (e.g. a static string field), else
// the type's default.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>Every bridge call so far, as printed.</summary>
		public static readonly List<string> calls = new List<string> ();

		readonly string description;

		public AndroidJavaObject (string className, params object[] args) : this (className)
		{
			Log ("new " + className + "(" + Args (args) + ")");
		}

		protected AndroidJavaObject (string description) { this.description = description; }

		public void Call (string methodName, params object[] args) { Log (this + "." + methodName + "(" + Args (args) + ")"); }

		public T Call<T> (string methodName, params object[] args)
		{
			Log (this + "." + methodName + "(" + Args (args) + ")");
			return Result<T> (methodName, this + "." + methodName + "()");
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			Log (this + "." + methodName + "(" + Args (args) + ") static");
			return Result<T> (methodName, this + "." + methodName + "()");
		}

		public T GetStatic<T> (string fieldName)
		{
			Log (this + "." + fieldName + " static get");
			return Result<T> (fieldName, this + "." + fieldName);
		}

		public override string ToString () { return description; }

		static T Result<T> (string name, string description)
		{
			if (typeof (T) == typeof (string)) return (T)(object)name;
			if (typeof (T).IsAssignableFrom (typeof (AndroidJavaObject))) return (T)(object)new AndroidJavaObject (description);
			return default (T);
		}

		static string Args (object[] args)
		{
			return args == null ? "" : string.Join (", ", args.Select (a => a == null ? "null" : a is string ? "\"" + a + "\"" : a.ToString ()));
		}

		internal static void Log (string line)
		{
			calls.Add (line);
			Debug.Log ("[AndroidJava] " + line);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
			Log ("class " + className);
		}
	}
}
