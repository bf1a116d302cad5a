/*
 * Copies the Java movie data from play callbacks into three strings: the app id and the ad network
 * key and name.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfMovieData
	{
		public string briribexAppId;
		public string adnetworkKey;
		public string adnetworkName;

		public AdfMovieData() { }

		public AdfMovieData(AndroidJavaObject raw)
		{
			Reset(raw);
		}

		public void Reset(AndroidJavaObject raw)
		{
			// Null raw changes nothing; a failing Java call is logged and leaves that field and
			// the later ones unchanged.
			if (raw != null) {
				try {
					briribexAppId = AdfAndroidBridge.Call<string> (raw, "getBriribexAppId");
					adnetworkKey = AdfAndroidBridge.Call<string> (raw, "getAdnetworkKey");
					adnetworkName = AdfAndroidBridge.Call<string> (raw, "getAdnetworkName");
				} catch (System.Exception e) { 
					Debug.Log ("call Java failed[" + e.StackTrace + "]");
				}
			}
		}
	}
}
