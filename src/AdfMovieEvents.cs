/*
 * Plain C# event hub shared by the movie ad types; it is not a Java proxy, so the private
 * listeners in AdfInterstitial and AdfMovieReward call its Notify methods. Prepare events carry
 * the ad's appId, while start, finish, fail and close events carry an AdfMovieData built from the
 * Java movie data. Each Notify method raises its event only when a handler is attached and
 * otherwise logs that nobody listened, so Java objects are wrapped, and their getters called, only
 * when someone will receive them.
 */
using UnityEngine;

namespace Briribex
{
	public class AdfMovieEvents
	{
		// static
		public delegate void PrepareSuccessHandler(
			string appId
		);
		public delegate void PrepareFailureHandler (
			string appId,
			AdfMovieError error
		);
		public delegate void PlayStartHandler(
			AdfMovieData data
		);
		public delegate void PlayFinishHandler(
			AdfMovieData data
		);
		public delegate void PlayFailedHandler (
			AdfMovieData data
		);
		public delegate void CloseAdHandler (
			AdfMovieData data
		);

		// event
		public event PrepareSuccessHandler OnPrepareSuccess;
		public event PrepareFailureHandler OnPrepareFailure;
		public event PlayStartHandler OnPlayStart;
		public event PlayFinishHandler OnPlayFinish;
		public event PlayFailedHandler OnPlayFailed;
		public event CloseAdHandler OnCloseAd;

		public AdfMovieEvents() {
			OnPrepareSuccess = null;
			OnPrepareFailure = null;
			OnPlayStart = null;
			OnPlayFinish = null;
			OnPlayFailed = null;
			OnCloseAd = null;
		}

		// callback mehtod
		public void NotifyPrepareSuccess(string appId)
		{
			if (OnPrepareSuccess != null) { 
				Debug.Log("AdfMovieEvents - OnPrepareSuccess called");
				OnPrepareSuccess(appId);
			} else {
				Debug.Log ("AdfMovieEvents - OnPrepareSuccess not listened");
			}
		}
		public void NotifyPrepareFailure(string appId, AndroidJavaObject error)
		{
			if (OnPrepareFailure != null) { 
				Debug.Log("AdfMovieEvents - OnPrepareFailure called");
				// A null error still yields an AdfMovieError, with code zero and a null message.
				OnPrepareFailure(appId, new AdfMovieError(error));
			} else {
				Debug.Log ("AdfMovieEvents - OnPrepareFailure not listened");
			}
		}
		public void NotifyStartPlaying(AndroidJavaObject moviedata)
		{
			if (OnPlayStart != null) { 
				Debug.Log("AdfMovieEvents - OnPlayStart called");
				// Each start, finish, fail and close notification builds a fresh AdfMovieData
				// copy; the Java object itself is never kept.
				OnPlayStart(new AdfMovieData(moviedata));
			} else {
				Debug.Log ("AdfMovieEvents - OnPlayStart not listened");
			}
		}
		public void NotifyFinishedPlaying(AndroidJavaObject moviedata)
		{
			if (OnPlayFinish != null) { 
				Debug.Log("AdfMovieEvents - OnPlayFinish called");
				OnPlayFinish(new AdfMovieData(moviedata));
			} else {
				Debug.Log ("AdfMovieEvents - OnPlayFinish not listened");
			}
		}
		public void NotifyFailedPlaying(AndroidJavaObject moviedata)
		{
			if (OnPlayFailed != null) { 
				Debug.Log("AdfMovieEvents - OnPlayFailed called");
				OnPlayFailed(new AdfMovieData(moviedata));
			} else {
				Debug.Log ("AdfMovieEvents - OnPlayFailed not listened");
			}
		}
		public void NotifyAdClose(AndroidJavaObject moviedata)
		{
			if (OnCloseAd != null) { 
				Debug.Log("AdfMovieEvents - OnCloseAd called");
				OnCloseAd(new AdfMovieData(moviedata));
			} else {
				Debug.Log ("AdfMovieEvents - OnCloseAd not listened");
			}
		}
	}
}
