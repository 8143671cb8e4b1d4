// Stand-in for the Unity engine, which is not rebuilt here: only what AdsManager calls.
using System;

namespace UnityEngine {
	public class MonoBehaviour {
		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public static class Debug {
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.Error.WriteLine (message);
		}
	}
}
