/*
 * Base for full-screen movie ads that drives a Java ad object, rawAd, which subclass constructors
 * create. Load, Play and the lifecycle hooks post a handler to the Android UI thread through Run,
 * and each handler sends one method name to rawAd through Send, which skips when rawAd is null.
 * The class is not a MonoBehaviour, so Unity never calls Start or OnApplicationPause on it; the
 * owner must forward them.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfMovieAd
	{
		//internal AndroidJavaObject
		protected AndroidJavaObject rawAd;
		protected AndroidJavaObject activity;

		//Events
		public AdfMovieEvents Events;

		//constructor
		public AdfMovieAd()
		{
			rawAd = null;
			activity = null;
			Events = new AdfMovieEvents ();
		}

		//---------------------------------------------
		//Common method
		//---------------------------------------------
		protected void Send(string message) {
			if (rawAd != null) {
				rawAd.Call (message);
			}
		}
		/// <summary>
		/// activity is assigned only by subclass constructors, so it is null when one was given a
		/// null activity.
		/// </summary>
		protected void Run(AdfAndroidBridge.RunOnUI callback) {
			AdfAndroidBridge.RunOnUIThread (activity, callback);
		}

		//---------------------------------------------
		//Lifecycle - RunOnUI method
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

		private void HandleLoad() {
			Send("load");
		}

		private void HandlePlay() {
			Send("play");
		}

		//---------------------------------------------
		// public method for movie ad
		//---------------------------------------------
		public void Load() {
			Run (HandleLoad);
		}

		public void Play() {
			Run (HandlePlay);
		}

		/// <summary>
		/// Unlike the other public calls, this asks rawAd directly on the calling thread instead of
		/// going through Run.
		/// </summary>
		public bool IsPrepared() {
			if (rawAd != null) {
				return rawAd.Call<bool>("isPrepared");
			}
			return false;
		}

		/// <summary>
		/// Queues onStart before onResume, matching the start-then-resume order of an Android
		/// activity.
		/// </summary>
		public void Start() {
			Run (HandleStart);
			Run (HandleResume);
			Debug.Log("AdfMovieAd - Start");
		}

		public void OnApplicationPause(bool pause){
			Debug.Log("AdfMovieAd - OnApplicationPause:" + pause);
			if(pause){
				Run (HandlePause);
			} else {
				Run(HandleResume);
			}
		}

		public void OnApplicationQuit() {
			Run (HandleStop);
			Debug.Log("AdfMovieAd - OnApplicationQuit");
		}

		public void OnDestroy() {
			Run (HandleDestroy);
			Debug.Log("AdfMovieAd - onDestroy");
		}
	}
}
