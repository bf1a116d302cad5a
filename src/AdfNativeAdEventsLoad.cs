/*
 * Proxy for the Java BriribexNativeAdLoadListener that turns native ad load results into C#
 * events. A finished load wraps the Java ad info in an AdfNativeAdInfo and a failure wraps the
 * error in an AdfMovieError, each only when a handler is attached; both events pass appId second,
 * after the wrapped object.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfNativeAdEventsLoad:AndroidJavaProxy
	{
		// static
		public delegate void LoadFinishHandler (AdfNativeAdInfo adInfo ,string appId);
		public delegate void LoadErrorHandler (AdfMovieError error, string appId);
		
		// event
		public event LoadFinishHandler OnFinish;
		public event LoadErrorHandler OnError;
		
		public AdfNativeAdEventsLoad() : base(AdfAndroidBridge.PackageName + "BriribexNativeAdLoadListener") {
			OnFinish = null;
			OnError = null;
		}
		
		// callback mehtod
		void onNativeAdLoadFinish(AndroidJavaObject adInfo, string appId)
		{
			if (OnFinish != null) { 
				Debug.Log("AdfNativeAdEventsLoad - OnFinish called");
				OnFinish(new AdfNativeAdInfo(adInfo), appId);
			} else {
				Debug.Log ("AdfNativeAdEventsLoad - OnFinish not listened");
			}
		}
		void onNativeAdLoadError(AndroidJavaObject error, string appId)
		{
			if (OnError != null) { 
				Debug.Log("AdfNativeAdEventsLoad - OnError called");
				OnError(new AdfMovieError(error), appId);
			} else {
				Debug.Log ("AdfNativeAdEventsLoad - OnError not listened");
			}
		}
	}
}
