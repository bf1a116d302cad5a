/*
 * Wraps the SDK's Java BriribexMovieReward rewarded video ad in the same way as AdfInterstitial:
 * the constructor turns off SDK lifecycle detection, creates the Java object from the app id and
 * activity, and registers a private listener that forwards each Java callback into Events, while
 * AdfMovieAd supplies loading, playing and lifecycle forwarding.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfMovieReward : AdfMovieAd
	{
		//Public
		public string appId;

		//Constructor
		public AdfMovieReward(AndroidJavaObject act, string id)
		{
			// This branch also replaces the AdfMovieEvents made by the base constructor; no
			// handler can be attached before construction ends, so none is lost.
			if (act != null) {
				// SDK側のAndroid Lifecycle自動検出を無効化
				AdfAndroidBridge.BriribexSdkCall ("setAutoDetectActivityLifeCycle", false);

				//Events
				Events = new AdfMovieEvents ();
				activity = act;
				appId = id;
				// rawAdの作成
				rawAd = AdfAndroidBridge.New ("BriribexMovieReward", id, act);
				rawAd.Call ("setBriribexMovieRewardListener", new RewardListener (this));
			} else {
				// rawAd stays null here, so Send does nothing and IsPrepared returns false.
				Debug.Log ("AdfMovieReward - activity is null, init failed");
			}
		}

		// 動画再生のイベントを受け取るListener
		private class RewardListener : AndroidJavaProxy {
			private AdfMovieReward parent;

			public RewardListener(AdfMovieReward parent) : base(AdfAndroidBridge.PackageName + "BriribexMovieRewardListener") {
				this.parent = parent;
			}

			// 広告データの準備が完了した場合
			private void onPrepareSuccess() {
				// callback
				parent.Events.NotifyPrepareSuccess(parent.appId);
			}

			// 広告が準備できない場合
			private void onPrepareFailure(AndroidJavaObject error) {
				// callback
				parent.Events.NotifyPrepareFailure(parent.appId, error);
			}

			// 動画再生開始
			private void onStartPlaying(AndroidJavaObject moviedata)
			{
				// callback
				parent.Events.NotifyStartPlaying(moviedata);
			}

			// 動画再生成功
			private void onFinishedPlaying(AndroidJavaObject moviedata) {
				// callback
				parent.Events.NotifyFinishedPlaying(moviedata);
			}

			// 動画再生失敗
			private void onFailedPlaying(AndroidJavaObject moviedata) {
				// callback
				parent.Events.NotifyFailedPlaying(moviedata);
			}

			// ActivityでonKeyDownやonBackPressを押した場合
			private void onAdClose(AndroidJavaObject moviedata) {
				// callback
				parent.Events.NotifyAdClose(moviedata);
			}
		}
	}
}
