/*
 * Wraps the SDK's Java BriribexInter interstitial video ad. The constructor creates the Java
 * object and attaches a private listener proxy, which forwards every Java callback into the Events
 * hub inherited from AdfMovieAd, where game code subscribes; loading, playing and lifecycle
 * forwarding come from the base class.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfInterstitial : AdfMovieAd
	{
		// public
		public string appId;

		/**
		 * Constructor
		 * @param act
		 * @param id
		 */
		public AdfInterstitial(AndroidJavaObject act, string id)
		{
			if (act != null) {
				// With the SDK's own lifecycle detection off, the owner must forward lifecycle
				// events through the AdfMovieAd methods.
				AdfAndroidBridge.BriribexSdkCall ("setAutoDetectActivityLifeCycle", false);

				activity = act;
				appId = id;
				// rawAdの作成
				rawAd = AdfAndroidBridge.New ("BriribexInter", id, act);
				rawAd.Call ("setBriribexInterListener", new InterListener (this));
			} else {
				// Here rawAd stays null, so Send does nothing and IsPrepared returns false.
				Debug.Log ("BriribexInter - activity is null, init failed");
			}
		}

		// 動画再生のイベントを受け取るListener
		private class InterListener : AndroidJavaProxy {
			private AdfInterstitial parent;

			/// <summary>
			/// The prepare callbacks get no id from Java, so the listener reports its parent's
			/// appId instead.
			/// </summary>
			public InterListener(AdfInterstitial parent) : base(AdfAndroidBridge.PackageName + "BriribexInterListener") {
				this.parent = parent;
			}

			// 動画の取得完了時に実行される
			private void onPrepareSuccess() {
				// callback
				parent.Events.NotifyPrepareSuccess(parent.appId);
			}
			// 動画の取得失敗の場合は失敗理由と一緒に発火
			private void onPrepareFailure(AndroidJavaObject error)
			{
				// callback
				parent.Events.NotifyPrepareFailure(parent.appId, error);
			}

			// 動画の再生開始時に発火します
			private void onStartPlaying(AndroidJavaObject moviedata) {
				// callback
				parent.Events.NotifyStartPlaying(moviedata);
			}

			// 動画の再生完了時に発火します
			private void onFinishedPlaying(AndroidJavaObject moviedata)
			{
				// callback
				parent.Events.NotifyFinishedPlaying(moviedata);
			}

			// 動画の再生失敗時に発火します
			private void onFailedPlaying(AndroidJavaObject moviedata) {
				// callback
				parent.Events.NotifyFailedPlaying(moviedata);
			}

			// 動画を閉じた時に発火する
			private void onAdClose(AndroidJavaObject moviedata) {
				// callback
				parent.Events.NotifyAdClose(moviedata);
			}
		}
	}
}
