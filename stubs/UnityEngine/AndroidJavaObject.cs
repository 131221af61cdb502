// Stand-in of the Android host (UnityEngine.AndroidJavaClass/AndroidJavaObject): a call prints "[android] ...".
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		/// <summary>
		/// Only logs the class and method names and drops the arguments; Unity calls the Java
		/// method.
		/// </summary>
		public void Call(string methodName, params object[] args) { Debug.Log("[android] " + className + "." + methodName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}
