/*
 * Copies a Java error object's code and message into C# fields; with a null object or a failing
 * Java call, the fields not yet read keep their previous values, which are zero and null on a new
 * instance.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfMovieError
	{
		public int errorCode;
		public string errorMessage;

		public AdfMovieError() { }

		public AdfMovieError(AndroidJavaObject raw)
		{
			Reset(raw);
		}

		public void Reset(AndroidJavaObject raw)
		{
			if (raw != null) {
				try {
					errorCode = AdfAndroidBridge.Call<int> (raw, "getErrorCode");
					errorMessage = AdfAndroidBridge.Call<string> (raw, "getErrorMessage");
				} catch (System.Exception e) { 
					Debug.Log ("call Java failed[" + e.StackTrace + "]");
				}
			}
		}
	}
}
