/*
 * Drives a Java BriribexRectangle ad view and mirrors AdfNativeAd, with rectangle listeners and
 * view methods. The constructor creates the Java object from the activity, app id and the caller's
 * size, then Setup registers loadEvents and playEvents as its Java listeners. Forwarding methods
 * skip when rawAd is null; Pause and ReleaseRectangleView are posted to the UI thread through Run,
 * and the other calls run on the caller's thread. With SDK lifecycle detection off, the owner must
 * forward Start, pause, quit and destroy.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfRectangle
	{
		// call back
		public AdfRectangleEventsLoad loadEvents;
		public AdfRectangleEventsPlay playEvents;
		
		public string appid;
		
		//internal AndroidJavaObject
		private AndroidJavaObject rawAd;
		private AndroidJavaObject activity;
		
		// generate rawAd and set up activity and appid
		private void Setup(AndroidJavaObject act, string id) {
			// SDK側のAndroid Lifecycle自動検出を無効化
			AdfAndroidBridge.BriribexSdkCall("setAutoDetectActivityLifeCycle", false);
			loadEvents = new AdfRectangleEventsLoad();
			playEvents = new AdfRectangleEventsPlay();
			activity = act;
			appid = id;
			// Setup must follow rawAd's creation because these calls register the listener proxies
			// on it.
			rawAd.Call("setBriribexRectangleLoadListener", loadEvents);
			rawAd.Call("setBriribexRectangleVideoListener", playEvents);
		}

		//---------------------------------------------
		// constructor
		//---------------------------------------------
		
		public AdfRectangle (AndroidJavaObject act, string id , int width , int height)
		{
			// Unlike AdfNativeAd there is no default size; width and height go to Java unchanged.
			// A null act skips everything, leaving rawAd, activity, appid and both event objects
			// null.
			if (act != null) {
				// rawAdの作成
				rawAd = AdfAndroidBridge.New ("BriribexRectangle", act, id, width, height);
				// common
				Setup(act, id);
			} else {
				Debug.Log ("AdfRectangle - activity is null, init failed");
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
		
		/// <summary>
		/// Posted to the UI thread, while Load, Play and Remove call rawAd directly.
		/// </summary>
		public void Pause() {
			Run (SendPause);
		}
		private void SendPause () {
			Send("pause");
		}
		
		public void ReleaseRectangleView() {
			Run (HandleReleaseRectangleView);
		}
		private void HandleReleaseRectangleView () {
			Send("releaseRectangleView");
		}
		
		//In the case of calling for layout by yourself
		public void ChangeAdSize(int width, int height) {
			if (rawAd != null) {
				rawAd.Call("changeAdSize", width, height);
			}
		}
		
		public AndroidJavaObject GetRectangleView() {
			// Returns null when rawAd was never created, so a caller placing the view itself must
			// check.
			if (rawAd != null) {
				return rawAd.Call<AndroidJavaObject>("getRectangleView");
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
		
		/// <summary>
		/// The float overload adds a display width and height, passed unchanged alongside the
		/// gravity ints.
		/// </summary>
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
			// Sends only onStart, without the onResume that AdfMovieAd.Start adds.
			HandleStart ();
		}
		
		public void OnApplicationPause(bool pause) {
			// true sends onPause and false sends onResume, straight to rawAd on the calling
			// thread.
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
