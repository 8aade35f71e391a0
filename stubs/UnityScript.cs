// Stand-in for UnityScript's runtime (UnityScript.Lang): late-bound calls on scripts and components.
namespace UnityScript.Lang {
	public static class UnityRuntimeServices {
		public static object Invoke(object target, string name, object[] args, System.Type scriptBaseType){
			return Boo.Lang.Runtime.RuntimeServices.Invoke(target, name, args);
		}
	}
}
