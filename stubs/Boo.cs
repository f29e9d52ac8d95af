// Stand-in for the Boo runtime (Boo.Lang) that scripts compiled from UnityScript call:
// the generator base classes behind compiled coroutines, and RuntimeServices helpers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	// A compiled coroutine: enumerating it gives a fresh GenericGeneratorEnumerator.
	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	// The state machine of a compiled coroutine: MoveNext switches on _state.
	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
	{
		protected int _state;
		protected T _current;

		public T Current
		{
			get { return _current; }
		}

		object IEnumerator.Current
		{
			get { return _current; }
		}

		public abstract bool MoveNext();

		public virtual void Reset()
		{
			_state = 0;
			_current = default(T);
		}

		public virtual void Dispose()
		{
		}

		// Hands out value and resumes in state on the next MoveNext.
		protected bool Yield(int state, T value)
		{
			_state = state;
			_current = value;
			return true;
		}

		// Ends the coroutine in state.
		protected bool YieldDefault(int state)
		{
			_state = state;
			_current = default(T);
			return false;
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// A new array of elementType holding the items of lhs, then those of rhs.
		public static Array AddArrays(Type elementType, Array lhs, Array rhs)
		{
			int l = lhs == null ? 0 : lhs.Length;
			int r = rhs == null ? 0 : rhs.Length;
			Array result = Array.CreateInstance(elementType, l + r);
			if (l > 0) Array.Copy(lhs, 0, result, 0, l);
			if (r > 0) Array.Copy(rhs, 0, result, l, r);
			return result;
		}
	}
}
