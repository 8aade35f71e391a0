// Stand-in for Boo's runtime (Boo.Lang): the late-bound calls and generators that the converted scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance;

		public static bool ToBool(object value){
			return value is bool b ? b : value != null;
		}

		public static bool EqualityOperator(object lhs, object rhs){
			return Equals(lhs, rhs);
		}

		public static object Invoke(object target, string name, object[] args){
			return target.GetType().InvokeMember(name, Members | BindingFlags.InvokeMethod, null, target, args);
		}

		public static object GetProperty(object target, string name){
			return target.GetType().InvokeMember(name, Members | BindingFlags.GetProperty | BindingFlags.GetField, null, target, null);
		}

		// Sets a property or, failing that, a public field of the same name.
		public static void SetProperty(object target, string name, object value){
			target.GetType().InvokeMember(name, Members | BindingFlags.SetProperty | BindingFlags.SetField, null, target, new[] {value});
		}
	}
}

namespace Boo.Lang {
	public abstract class GenericGenerator<T> : IEnumerable<T> {
		public abstract IEnumerator<T> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator(){
			return GetEnumerator();
		}
	}

	// A generator's state machine: MoveNext switches on _state and calls Yield to hand out a value.
	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T> {
		protected int _state;
		T _current;

		public T Current { get { return _current; } }
		object IEnumerator.Current { get { return _current; } }

		public abstract bool MoveNext();

		protected bool Yield(int state, T value){
			_state = state;
			_current = value;
			return true;
		}

		public void Reset(){
			throw new System.NotSupportedException();
		}

		public void Dispose(){}
	}
}
