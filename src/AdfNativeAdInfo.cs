/*
 * Copies a Java native ad info object into plain C# fields: ad network, network key, title and
 * description.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfNativeAdInfo
	{
		public AdfEnum.AdNetwork adnetwork;
		public string adnetworkKey;
		public string title;
		public string description;

		public AdfNativeAdInfo() { }

		public AdfNativeAdInfo(AndroidJavaObject raw)
		{
			Reset(raw);
		}

		public void Reset(AndroidJavaObject raw)
		{
			// Null raw changes nothing; if a Java call throws, earlier fields keep their new
			// values, later ones are unchanged, and the exception is only logged.
			if (raw != null) {
				try {
					adnetwork = AdfEnum.AdNetworkFromJava(AdfAndroidBridge.Call<AndroidJavaObject>(raw, "getAdNetwork"));
					adnetworkKey = AdfAndroidBridge.Call<string>(raw, "getAdNetworkKey");
					title = AdfAndroidBridge.Call<string>(raw, "getTitle");
					description = AdfAndroidBridge.Call<string>(raw, "getDescription");
				} catch (System.Exception e) { 
					Debug.Log ("call Java failed[" + e.StackTrace + "]");
				}
			}
		}
	}
}
