/*
 * Proxy for the Java BriribexRectangleLoadListener that turns rectangle load results into C#
 * events. A finished load wraps the Java ad info in an AdfRectangleInfo and a failure wraps the
 * error in an AdfMovieError, each only when a handler is attached; both events pass appId second,
 * after the wrapped object.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfRectangleEventsLoad:AndroidJavaProxy
	{
		// static
		public delegate void LoadFinishHandler (AdfRectangleInfo adInfo ,string appId);
		public delegate void LoadErrorHandler (AdfMovieError error, string appId);
		
		// event
		public event LoadFinishHandler OnFinish;
		public event LoadErrorHandler OnError;
		
		public AdfRectangleEventsLoad() : base(AdfAndroidBridge.PackageName + "BriribexRectangleLoadListener") {
			OnFinish = null;
			OnError = null;
		}
		
		// callback mehtod
		void onRectangleLoadFinish(AndroidJavaObject adInfo, string appId)
		{
			if (OnFinish != null) { 
				Debug.Log("AdfRectangleEventsLoad - OnFinish called");
				OnFinish(new AdfRectangleInfo(adInfo), appId);
			} else {
				Debug.Log ("AdfRectangleEventsLoad - OnFinish not listened");
			}
		}
		void onRectangleLoadError(AndroidJavaObject error, string appId)
		{
			if (OnError != null) { 
				Debug.Log("AdfRectangleEventsLoad - OnError called");
				OnError(new AdfMovieError(error), appId);
			} else {
				Debug.Log ("AdfRectangleEventsLoad - OnError not listened");
			}
		}
	}
}
