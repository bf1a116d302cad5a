/*
 * Receives banner video callbacks from the Android SDK and re-raises them as C# events. The base
 * constructor binds this proxy to the Java listener interface named AdfAndroidBridge.PackageName
 * plus BriribexBannerVideoListener, and the Java side calls the lowercase methods by those names.
 * Each callback raises its event only when a handler is attached and otherwise just logs.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfBannerEventsPlay : AndroidJavaProxy
	{
		// static
		public delegate void PlayStartHandler (string appId);
		public delegate void PlayFinishHandler (string appId, bool isVideoAd);
		public delegate void PlayFailHandler (string appId, AdfMovieError error);
		public delegate void ClickedHandler (string appId);

		// event
		public event PlayStartHandler OnStart;
		public event PlayFinishHandler OnFinish;
		public event PlayFailHandler OnFail;
		public event ClickedHandler OnClicked;

		public AdfBannerEventsPlay() : base(AdfAndroidBridge.PackageName + "BriribexBannerVideoListener") {
			OnStart = null;
			OnFinish = null;
			OnFail = null;
			OnClicked = null;
		}

		// callback mehtod
		void onBannerViewPlayStart(string appId)
		{
			if (OnStart != null) { 
				Debug.Log("AdfBannerEventsPlay - OnStart called");
				OnStart(appId);
			} else {
				Debug.Log ("AdfBannerEventsPlay - OnStart not listened");
			}
		}
		void onBannerViewPlayFinish(string appId, bool isVideoAd)
		{
			if (OnFinish != null) { 
				Debug.Log("AdfBannerEventsPlay - OnFinish called");
				OnFinish(appId, isVideoAd);
			} else {
				Debug.Log ("AdfBannerEventsPlay - OnFinish not listened");
			}
		}
		void onBannerViewPlayFail(string appId, AndroidJavaObject error)
		{
			// The Java error is read into an AdfMovieError only when a handler exists, so a
			// failure nobody listens to triggers no Java getter calls.
			if (OnFail != null) { 
				Debug.Log("AdfBannerEventsPlay - OnFail called");
				OnFail(appId, new AdfMovieError(error));
			} else {
				Debug.Log ("AdfBannerEventsPlay - OnFail not listened");
			}
		}
		void onBannerViewClicked(string appId)
		{
			if (OnClicked != null) { 
				Debug.Log("AdfBannerEventsPlay - OnClicked called");
				OnClicked(appId);
			} else {
				Debug.Log ("AdfBannerEventsPlay - OnClicked not listened");
			}
		}
	}
}
