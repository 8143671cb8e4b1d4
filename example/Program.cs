// Does the engine's part: creates the AdsManager, sends it Awake, then calls each public
// AdsManager method named on the command line, as a button's OnClick would ("RequestAdsBanner:false").
using System;
using System.Reflection;

public static class Program {
	public static void Main (string[] args)
	{
		AdsManager adsManager = new AdsManager ();
		typeof (AdsManager).GetMethod ("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (adsManager, null);
		foreach (string arg in args) {
			string[] parts = arg.Split (':');
			MethodInfo method = typeof (AdsManager).GetMethod (parts[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (method == null) {
				Console.Error.WriteLine ("AdsManager has no public method " + parts[0] + ": skipped.");
				continue;
			}
			method.Invoke (adsManager, parts.Length > 1 ? new object[] { bool.Parse (parts[1]) } : null);
		}
	}
}
