/*
 * Drives a Java BriribexNativeAd view. A constructor creates the Java object from the activity,
 * app id and a size, then Setup registers the two proxies loadEvents and playEvents as its Java
 * listeners, and game code subscribes to their events. Public methods mostly forward one call to
 * rawAd and skip it when rawAd is null; only Pause and ReleaseNativeAdView are posted to the UI
 * thread through Run, while load, play, layout and lifecycle calls run on the caller's thread.
 * Setup turns off the SDK's lifecycle detection, so the owner must forward Start, pause, quit and
 * destroy.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfNativeAd
	{
		// call back
		public AdfNativeAdEventsLoad loadEvents;
		public AdfNativeAdEventsPlay playEvents;

		public string appid;
		
		//internal AndroidJavaObject
		private AndroidJavaObject rawAd;
		private AndroidJavaObject activity;

		// generate rawAd and set up activity and appid
		private void Setup(AndroidJavaObject act, string id) {
			// SDK側のAndroid Lifecycle自動検出を無効化
			AdfAndroidBridge.BriribexSdkCall("setAutoDetectActivityLifeCycle", false);
			loadEvents = new AdfNativeAdEventsLoad();
			playEvents = new AdfNativeAdEventsPlay();
			activity = act;
			appid = id;
			// These calls need rawAd, so Setup must run after the constructor creates it; the
			// event objects are AndroidJavaProxy instances and go to Java as they are.
			rawAd.Call("setBriribexNativeAdLoadListener", loadEvents);
			rawAd.Call("setBriribexNativeAdVideoListener", playEvents);
		}

		//---------------------------------------------
		// constructor
		//---------------------------------------------
		public AdfNativeAd(AndroidJavaObject act, string id)
		{
			// With a null act neither the Java object nor Setup runs, so rawAd, activity, appid,
			// loadEvents and playEvents stay null; otherwise the Java view is made at 320 by 180.
			if (act != null) {
				// rawAdの作成
				rawAd = AdfAndroidBridge.New ("BriribexNativeAd", act, id, 320, 180);
				// common
				Setup(act, id);
			} else {
				Debug.Log ("AdfNativeAd - activity is null, init failed");
			}
		}
		
		public AdfNativeAd (AndroidJavaObject act, string id, int width , int height)
		{
			if (act != null) {
				// rawAdの作成
				rawAd = AdfAndroidBridge.New ("BriribexNativeAd", act, id, width, height);
				// common
				Setup(act, id);
			} else {
				Debug.Log ("AdfNativeAd - activity is null, init failed");
			}
		}

		//---------------------------------------------
		// Common method
		//---------------------------------------------
		private void Send(string message) {
			if (rawAd != null) {
				rawAd.Call (message);
			}
		}

		/// <summary>
		/// Used only for Pause and ReleaseNativeAdView; activity is null if construction was given
		/// none.
		/// </summary>
		private void Run(AdfAndroidBridge.RunOnUI callback) {
			AdfAndroidBridge.RunOnUIThread (activity, callback);
		}

		//---------------------------------------------
		// NativeView Feature
		//---------------------------------------------
		public bool IsPrepared() {
			if (rawAd != null) {
				return rawAd.Call<bool>("isPrepared");
			}
			return false;
		}
		
		public void Load() {
			Send("load");
		}
		
		public void Play() {
			Send("play");
		}
		
		public void Remove() {
			Send("remove");
		}

		public void Pause() {
			Run (SendPause);
		}
		private void SendPause () {
			Send("pause");
		}

		public void ReleaseNativeAdView() {
			Run (HandleReleaseNativeAdView);
		}
		private void HandleReleaseNativeAdView () {
			Send("releaseNativeAdView");
		}

		//In the case of calling for layout by yourself
		public void ChangeAdSize(int width, int height) {
			// Resizes the Java view directly on the calling thread, for callers doing their own
			// layout.
			if (rawAd != null) {
				rawAd.Call("changeAdSize", width, height);
			}
		}

		public AndroidJavaObject GetNativeAdView() {
			// Returns null when there is no Java ad, so callers placing the view themselves must
			// check.
			if (rawAd != null) {
				return rawAd.Call<AndroidJavaObject>("getNativeAdView");
			}
			return null;
		}
		
		public void OverlayOnActivity () {
			if (rawAd != null) {
				rawAd.Call("overlayOnActivity");
			}
		}
		
		public void OverlayOnActivity (int x,int y) {
			if (rawAd != null) {
				rawAd.Call("overlayOnActivity", x, y);
			}
		}
		
		public void Move (int x,int y) {
			if (rawAd != null) {
				rawAd.Call("move", x, y);
			}
		}
		
		public void SetGravity (int horizontalGravity, int verticalGravity) {
			if (rawAd != null) {
				rawAd.Call("setGravity", horizontalGravity, verticalGravity);
			}
		}

		public void SetGravity (int horizontalGravity, int verticalGravity, float displaySizeW, float displaySizeH) {
			if (rawAd != null) {
				rawAd.Call("setGravity", horizontalGravity, verticalGravity, displaySizeW, displaySizeH);
			}
		}
		
		public void FitWidth (int verticalGravity) {
			if (rawAd != null) {
				rawAd.Call("fitWidth", verticalGravity);
			}
		}

		public void FitWidth (int verticalGravity, float displaySizeH) {
			if (rawAd != null) {
				rawAd.Call("fitWidth", verticalGravity, displaySizeH);
			}
		}
		
		//---------------------------------------------
		// Lifecycle
		//---------------------------------------------
		public void Start () {
			// Sends only onStart, while AdfMovieAd.Start also sends onResume.
			HandleStart ();
		}
		
		public void OnApplicationPause(bool pause) {
			// true sends onPause and false sends onResume.
			if (pause) {
				HandlePause ();
			} else {
				HandleResume ();
			}
		}
		
		public void OnApplicationQuit() {
			HandleStop ();
		}
		
		public void OnDestroy() {
			HandleDestroy ();
		}
		
		//---------------------------------------------
		// Lifecycle
		//---------------------------------------------
		
		private void HandleStart() {
			Send("onStart");
		}
		private void HandleResume() {
			Send("onResume");
		}
		private void HandlePause() {
			Send("onPause");
		}
		private void HandleStop() {
			Send("onStop");
		}
		private void HandleDestroy() {
			Send("onDestroy");
		}
	}
}
