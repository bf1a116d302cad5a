/*
 * Proxy for the Java BriribexNativeAdVideoListener that re-raises native ad video callbacks as C#
 * events for start, finish, failure and click. Each callback checks for handlers and only logs
 * when there are none; finish also passes the isVideoAd flag from Java.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfNativeAdEventsPlay:AndroidJavaProxy
	{
		// static
		public delegate void PlayStartHandler (string appId);
		/// <summary>
		/// appId comes first in every play handler, unlike the load handlers, where it comes last.
		/// </summary>
		public delegate void PlayFinishHandler (string appId, bool isVideoAd);
		public delegate void PlayFailHandler (string appId, AdfMovieError error);
		public delegate void ClickedHandler (string appId);
		
		// event
		public event PlayStartHandler OnStart;
		public event PlayFinishHandler OnFinish;
		public event PlayFailHandler OnFail;
		public event ClickedHandler OnClicked;
		
		/// <summary>
		/// This is the listener AdfNativeAd passes to the Java setBriribexNativeAdVideoListener.
		/// </summary>
		public AdfNativeAdEventsPlay() : base(AdfAndroidBridge.PackageName + "BriribexNativeAdVideoListener") {
			OnStart = null;
			OnFinish = null;
			OnFail = null;
			OnClicked = null;
		}
		
		// callback mehtod
		void onNativeAdViewPlayStart(string appId)
		{
			if (OnStart != null) { 
				Debug.Log("AdfNativeAdEventsPlay - OnStart called");
				OnStart(appId);
			} else {
				Debug.Log ("AdfNativeAdEventsPlay - OnStart not listened");
			}
		}
		void onNativeAdViewPlayFinish(string appId, bool isVideoAd)
		{
			if (OnFinish != null) { 
				Debug.Log("AdfNativeAdEventsPlay - OnFinish called");
				OnFinish(appId, isVideoAd);
			} else {
				Debug.Log ("AdfNativeAdEventsPlay - OnFinish not listened");
			}
		}
		void onNativeAdViewPlayFail(string appId, AndroidJavaObject error)
		{
			// The Java error is read into an AdfMovieError only when a handler exists.
			if (OnFail != null) { 
				Debug.Log("AdfNativeAdEventsPlay - OnFail called");
				OnFail(appId, new AdfMovieError(error));
			} else {
				Debug.Log ("AdfNativeAdEventsPlay - OnFail not listened");
			}
		}
		void onNativeAdViewClicked(string appId)
		{
			if (OnClicked != null) { 
				Debug.Log("AdfNativeAdEventsPlay - OnClicked called");
				OnClicked(appId);
			} else {
				Debug.Log ("AdfNativeAdEventsPlay - OnClicked not listened");
			}
		}
	}
}
