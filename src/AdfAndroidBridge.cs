using UnityEngine;

namespace Briribex
{
	/// <summary>
	/// The plug-in's one way into the SDK's Java side through Unity's Java bridge.
	/// </summary>
	public class AdfAndroidBridge
	{
		// Java package of the SDK's classes; every class and listener name is appended to it.
		public const string PackageName = "jp.briribex.sdk.";

		public delegate void RunOnUI();

		// static call on the SDK's entry class
		public static void BriribexSdkCall(string method, params object[] args) {
			new AndroidJavaClass(PackageName + "BriribexSdk").CallStatic(method, args);
		}

		public static T BriribexSdkCall<T>(string method, params object[] args) {
			return new AndroidJavaClass(PackageName + "BriribexSdk").CallStatic<T>(method, args);
		}

		// new Java object of one of the SDK's classes
		public static AndroidJavaObject New(string className, params object[] args) {
			return new AndroidJavaObject(PackageName + className, args);
		}

		public static T Call<T>(AndroidJavaObject raw, string method) {
			return raw.Call<T>(method);
		}

		public static AndroidJavaObject GetCurrentActivity() {
			return new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		}

		/// <summary>
		/// Hands the callback to the activity's UI thread; without an activity (no ad was made) it
		/// does nothing.
		/// </summary>
		public static void RunOnUIThread(AndroidJavaObject activity, RunOnUI callback) {
			if (activity != null) {
				activity.Call("runOnUiThread", new AndroidJavaRunnable(callback));
			}
		}
	}
}
