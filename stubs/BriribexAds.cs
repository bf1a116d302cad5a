// Stand-in for the ad SDK's ad classes (not the real SDK, no ad is fetched or shown): full-screen
// video ads, and ads shown in a view over the activity. An ad is running from its creation until
// the activity pauses or stops it; only a prepared, running ad plays.
using android.app;
using android.view;
using UnityEngine;

namespace jp.briribex.sdk
{
	// What every ad has: its prepared state, and the activity's lifecycle that it follows.
	public class Ad
	{
		protected bool prepared, running = true;

		public bool isPrepared() {
			return prepared;
		}

		public void onStart() { running = true; }
		public void onResume() { running = true; }
		public void onPause() { running = false; }
		public void onStop() { running = false; }
		public void onDestroy() { running = false; }
	}

	public class MovieAd : Ad
	{
		protected AndroidJavaProxy listener;
		private readonly string appId;

		protected MovieAd(string appId, Activity activity) {
			this.appId = appId;
		}

		public void load() {
			if (string.IsNullOrEmpty(appId)) {
				BriribexSdk.Notify(listener, "onPrepareFailure", new BriribexError(BriribexError.EMPTY_APP_ID, "appId is empty"));
				return;
			}
			prepared = true;
			BriribexSdk.Notify(listener, "onPrepareSuccess");
		}

		public void play() {
			BriribexMovieData data = new BriribexMovieData(appId);
			if (!prepared || !running) {
				BriribexSdk.Notify(listener, "onFailedPlaying", data);
				return;
			}
			prepared = false;
			BriribexSdk.Notify(listener, "onStartPlaying", data);
			BriribexSdk.Notify(listener, "onFinishedPlaying", data);
			BriribexSdk.Notify(listener, "onAdClose", data);
		}
	}

	public class BriribexMovieReward : MovieAd
	{
		public BriribexMovieReward(string appId, Activity activity) : base(appId, activity) { }

		public void setBriribexMovieRewardListener(AndroidJavaProxy rewardListener) {
			listener = rewardListener;
		}
	}

	public class BriribexInter : MovieAd
	{
		public BriribexInter(string appId, Activity activity) : base(appId, activity) { }

		public void setBriribexInterListener(AndroidJavaProxy interListener) {
			listener = interListener;
		}
	}

	public class ViewAd : Ad
	{
		// The prefix of the listeners' method names: "NativeAd" or "Rectangle".
		private readonly string kind;
		private readonly Activity activity;
		private readonly string appId;
		protected AndroidJavaProxy loadListener, videoListener;
		protected View view;

		protected ViewAd(string kind, Activity activity, string appId, int width, int height) {
			this.kind = kind;
			this.activity = activity;
			this.appId = appId;
			view = new View { width = width, height = height };
			view.onClick = () => BriribexSdk.Notify(videoListener, "on" + kind + "ViewClicked", appId);
		}

		public void load() {
			if (string.IsNullOrEmpty(appId)) {
				BriribexError error = new BriribexError(BriribexError.EMPTY_APP_ID, "appId is empty");
				BriribexSdk.Notify(loadListener, "on" + kind + "LoadError", error, appId);
				return;
			}
			prepared = true;
			BriribexSdk.Notify(loadListener, "on" + kind + "LoadFinish", new BriribexAdInfo(appId), appId);
		}

		public void play() {
			if (!prepared || !running) {
				BriribexError error = new BriribexError(BriribexError.NOT_READY, "ad is not prepared or not running");
				BriribexSdk.Notify(videoListener, "on" + kind + "ViewPlayFail", appId, error);
				return;
			}
			BriribexSdk.Notify(videoListener, "on" + kind + "ViewPlayStart", appId);
			BriribexSdk.Notify(videoListener, "on" + kind + "ViewPlayFinish", appId, true);
		}

		public void pause() { running = false; }

		public void changeAdSize(int width, int height) {
			view.width = width;
			view.height = height;
		}

		public void move(int x, int y) {
			view.x = x;
			view.y = y;
		}

		public void setGravity(int horizontalGravity, int verticalGravity) {
			view.gravity = horizontalGravity | verticalGravity;
		}

		public void setGravity(int horizontalGravity, int verticalGravity, float displaySizeW, float displaySizeH) {
			setGravity(horizontalGravity, verticalGravity);
		}

		public void fitWidth(int verticalGravity) {
			view.width = View.MATCH_PARENT;
			view.gravity = verticalGravity;
		}

		public void fitWidth(int verticalGravity, float displaySizeH) {
			fitWidth(verticalGravity);
		}

		public void overlayOnActivity() {
			if (!activity.contentViews.Contains(view)) {
				activity.contentViews.Add(view);
			}
		}

		public void overlayOnActivity(int x, int y) {
			move(x, y);
			overlayOnActivity();
		}

		public void remove() {
			activity.contentViews.Remove(view);
		}

		protected void release() {
			remove();
			view = null;
		}
	}

	public class BriribexNativeAd : ViewAd
	{
		public BriribexNativeAd(Activity activity, string appId, int width, int height) : base("NativeAd", activity, appId, width, height) { }

		public void setBriribexNativeAdLoadListener(AndroidJavaProxy listener) {
			loadListener = listener;
		}

		public void setBriribexNativeAdVideoListener(AndroidJavaProxy listener) {
			videoListener = listener;
		}

		public View getNativeAdView() {
			return view;
		}

		public void releaseNativeAdView() {
			release();
		}
	}

	public class BriribexRectangle : ViewAd
	{
		public BriribexRectangle(Activity activity, string appId, int width, int height) : base("Rectangle", activity, appId, width, height) { }

		public void setBriribexRectangleLoadListener(AndroidJavaProxy listener) {
			loadListener = listener;
		}

		public void setBriribexRectangleVideoListener(AndroidJavaProxy listener) {
			videoListener = listener;
		}

		public View getRectangleView() {
			return view;
		}

		public void releaseRectangleView() {
			release();
		}
	}
}
