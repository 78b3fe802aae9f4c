// Stand-in for the Boo and UnityScript runtime (Boo.Lang.dll, UnityScript.Lang.dll) that the decompiled
// scripts were compiled against: the generator bases, RuntimeServices, and UnityScript.Lang's Array,
// Extensions, UnityBuiltins and UnityRuntimeServices. Only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang
{
	// A decompiled coroutine: GetEnumerator hands out a fresh enumerator. Virtual, not abstract: the
	// shells of twins that are never created have no GetEnumerator of their own.
	[Serializable]
	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public virtual IEnumerator<T> GetEnumerator()
		{
			throw new NotSupportedException(GetType().Name + " has no enumerator");
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	// The state machine of a decompiled coroutine: MoveNext switches on _state and returns Yield(...).
	[Serializable]
	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
	{
		protected int _state;
		protected T _current;

		public T Current { get { return _current; } }

		object IEnumerator.Current { get { return _current; } }

		public virtual bool MoveNext()
		{
			return false;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		public void Dispose()
		{
		}

		protected bool Yield(int state, T value)
		{
			_state = state;
			_current = value;
			return true;
		}

		protected bool YieldDefault(int state)
		{
			_state = state;
			_current = default(T);
			return true;
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(object lhs, string rhs)
		{
			return lhs + rhs;
		}

		// Joins strings when either side is one, adds numbers otherwise.
		public static object op_Addition(object lhs, object rhs)
		{
			if (lhs is string || rhs is string)
				return string.Concat(lhs, rhs);
			if (IsInteger(lhs) && IsInteger(rhs))
				return Convert.ToInt32(lhs) + Convert.ToInt32(rhs);
			return Convert.ToSingle(lhs) + Convert.ToSingle(rhs);
		}

		// Numbers compare by value across numeric types, everything else with Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == rhs)
				return true;
			if (lhs == null || rhs == null)
				return false;
			if (IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		static bool IsInteger(object o)
		{
			return o is int || o is long || o is short || o is byte || o is sbyte || o is uint || o is ushort || o is ulong;
		}

		static bool IsNumber(object o)
		{
			return IsInteger(o) || o is float || o is double || o is decimal;
		}
	}
}

namespace UnityScript.Lang
{
	// UnityScript's dynamic Array: a list of objects.
	[Serializable]
	public class Array : CollectionBase
	{
		public Array()
		{
		}

		public Array(IEnumerable values)
		{
			foreach (object v in values)
				InnerList.Add(v);
		}

		public static implicit operator Array(System.Array values)
		{
			return new Array(values);
		}

		public int length { get { return Count; } }

		public object this[int index]
		{
			get { return InnerList[index]; }
			set { InnerList[index] = value; }
		}

		public void Push(object value)
		{
			InnerList.Add(value);
		}
	}

	public static class Extensions
	{
		public static int get_length(string s)
		{
			return s.Length;
		}

		public static int get_length(System.Array a)
		{
			return a.Length;
		}
	}

	public static class UnityBuiltins
	{
		public static float parseFloat(string value)
		{
			return float.Parse(value, CultureInfo.InvariantCulture);
		}

		public static float parseFloat(float value)
		{
			return value;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			return ((IEnumerable)obj).GetEnumerator();
		}

		// Writes a changed element back while iterating; the scripts only iterate transforms, which need nothing.
		public static void Update(IEnumerator e, object newValue)
		{
		}
	}
}
