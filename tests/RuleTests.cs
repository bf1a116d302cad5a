/*
 * Checks how the ad plug-in behaves at its edges: a null activity, an empty app id, playing before
 * load or while paused, lifecycle calls, Java objects that lack getters, and events nobody
 * handles. Each test builds ads on an activity from Game.NewActivity, gathers what they report
 * through Game.Record or through handlers added to their event objects, and compares the gathered
 * strings in order. BriribexSdk.activity and AdfSdk.Instance are static, so a value one test sets
 * there is still in place for tests that run after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using android.app;
using Briribex;
using jp.briribex.sdk;
using UnityEngine;
using Xunit;

namespace Briribex.Tests.Java
{
	// A Java object that lacks some of the getters that the plug-in reads.
	public class PartJavaObject
	{
		/// <summary>
		/// Only these four getters exist, so the plug-in's reads of any other getter, such as the
		/// message or title, fail on this object.
		/// </summary>
		public string getBriribexAppId() { return "part-1"; }
		public int getErrorCode() { return 7; }
		public AdNetwork getAdNetwork() { return AdNetwork.APPLOVIN; }
		public string getAdNetworkKey() { return "applovin"; }
	}
}

namespace Briribex.Tests
{
	public class RuleTests
	{
		[Fact]
		public void NullActivityMakesEveryCommandANoOp() {
			// Clearing the static activity first means an activity left by an earlier test cannot
			// make these ads live.
			BriribexSdk.activity = null;
			AdfSdk.Init(null);
			AdfSdk.SetActivity(null);
			Assert.Null(BriribexSdk.activity);

			// With no activity none of these commands raise an event, so every recorded list stays
			// empty.
			foreach (AdfMovieAd ad in new AdfMovieAd[] { new AdfMovieReward(null, "none-1"), new AdfInterstitial(null, "none-2") }) {
				List<string> seen = Game.Record(ad.Events);
				ad.Start();
				ad.Load();
				ad.Play();
				ad.OnApplicationPause(true);
				ad.OnApplicationQuit();
				ad.OnDestroy();
				Assert.False(ad.IsPrepared());
				Assert.Empty(seen);
			}
			// A real activity is made only so Game.ViewCommands has one to check against; the ads
			// below were still built with null, so each state must be "off".
			Game.NewActivity(out Activity activity);
			var native = new AdfNativeAd(null, "none-3");
			var rectangle = new AdfRectangle(null, "none-4", 300, 250);
			// dynamic lets one loop call the same methods on the native and rectangle types; the
			// third item uses the constructor that takes two extra numbers.
			foreach (dynamic ad in new object[] { native, rectangle, new AdfNativeAd(null, "none-5", 1, 1) }) {
				ad.Start();
				ad.Load();
				ad.Play();
				ad.Pause();
				ad.OnApplicationPause(false);
				ad.OnApplicationQuit();
				ad.OnDestroy();
				Assert.False(ad.IsPrepared());
				Assert.All(Game.ViewCommands(ad, activity), (Action<string>)(state => Assert.Equal("off", state)));
			}
			// No activity means no view was ever built, so the getters give null and the release
			// calls must not throw.
			Assert.Null(native.GetNativeAdView());
			native.ReleaseNativeAdView();
			Assert.Null(rectangle.GetRectangleView());
			rectangle.ReleaseRectangleView();
		}

		[Fact]
		public void EmptyAppIdFailsWithTheSdksError() {
			AndroidJavaObject act = Game.NewActivity(out _);
			// With an empty id the load fails with the SDK's error code 1 and its message, and the
			// event arrives before Load returns.
			foreach (AdfMovieAd ad in new AdfMovieAd[] { new AdfMovieReward(act, ""), new AdfInterstitial(act, "") }) {
				List<string> movieSeen = Game.Record(ad.Events);
				ad.Load();
				Assert.Equal(new[] { "not prepared  1 appId is empty" }, movieSeen);
			}
			var seen = new List<string>();
			var native = new AdfNativeAd(act, "");
			// The id is quoted so that an empty one shows as ''.
			native.loadEvents.OnError += (error, id) => seen.Add("native error '" + id + "' " + error.errorCode + " " + error.errorMessage);
			native.Load();
			var rectangle = new AdfRectangle(act, "", 300, 250);
			rectangle.loadEvents.OnError += (error, id) => seen.Add("rectangle error '" + id + "' " + error.errorCode + " " + error.errorMessage);
			rectangle.Load();
			Assert.Equal(new[] {
				"native error '' 1 appId is empty", "rectangle error '' 1 appId is empty",
			}, seen);
			Assert.False(native.IsPrepared());
		}

		[Fact]
		public void PlayFailsBeforeLoadAndWhilePaused() {
			AndroidJavaObject act = Game.NewActivity(out _);
			AdfSdk.Init(act);
			// The assignment gives the singleton a fresh events object, and Record listens on it,
			// so only events from this test are counted.
			List<string> sdkSeen = Game.Record(AdfSdk.Instance.Events = new AdfMovieEvents());
			AdfSdk.AddAppId("early-1", AdfEnum.AdType.MovieReward);
			AdfSdk.Play("early-1");
			Assert.Equal(new[] { "failed early-1" }, sdkSeen);

			var inter = new AdfInterstitial(act, "early-2");
			List<string> interSeen = Game.Record(inter.Events);
			inter.Play();
			Assert.Equal(new[] { "failed early-2" }, interSeen);

			var seen = new List<string>();
			var native = new AdfNativeAd(act, "early-3");
			native.playEvents.OnFail += (id, error) => seen.Add("fail " + id + " " + error.errorCode);
			native.playEvents.OnStart += id => seen.Add("start " + id);
			var rectangle = new AdfRectangle(act, "early-4", 300, 250);
			rectangle.playEvents.OnFail += (id, error) => seen.Add("fail " + id + " " + error.errorCode);
			rectangle.playEvents.OnStart += id => seen.Add("start " + id);
			// Trace: Play before Load fails with code 3; after Load, Pause makes Play fail with 3
			// again; after Start, Play reports start. That gives six entries, two per round.
			native.Play();
			rectangle.Play();
			native.Load();
			rectangle.Load();
			native.Pause();
			rectangle.Pause();
			native.Play();
			rectangle.Play();
			native.Start();
			rectangle.Start();
			native.Play();
			rectangle.Play();
			Assert.Equal(new[] { "fail early-3 3", "fail early-4 3", "fail early-3 3", "fail early-4 3", "start early-3", "start early-4" }, seen);
		}

		[Fact]
		public void LifecycleMapsToTheAdsActivityState() {
			AndroidJavaObject act = Game.NewActivity(out _);
			var reward = new AdfMovieReward(act, "life-1");
			var seen = new List<string>();
			reward.Events.OnPlayStart += data => seen.Add("start");
			reward.Events.OnPlayFailed += data => seen.Add("failed");
			// Each call loads again before playing, so only the lifecycle state decides the
			// outcome.
			Action pausedPlay = () => { reward.Load(); reward.Play(); };
			// Trace: paused gives failed, resumed gives start, after quit gives failed, and Start
			// followed by OnDestroy still gives failed.
			reward.OnApplicationPause(true);
			pausedPlay();
			reward.OnApplicationPause(false);
			pausedPlay();
			reward.OnApplicationQuit();
			pausedPlay();
			reward.Start();
			reward.OnDestroy();
			pausedPlay();
			Assert.Equal(new[] { "failed", "start", "failed", "failed" }, seen);

			var native = new AdfNativeAd(act, "life-2");
			var rectangle = new AdfRectangle(act, "life-3", 300, 250);
			var viewSeen = new List<string>();
			native.playEvents.OnStart += id => viewSeen.Add("start " + id);
			native.playEvents.OnFail += (id, error) => viewSeen.Add("fail " + id);
			rectangle.playEvents.OnStart += id => viewSeen.Add("start " + id);
			rectangle.playEvents.OnFail += (id, error) => viewSeen.Add("fail " + id);
			// The view ads are loaded once and then play through the same lifecycle steps, giving
			// fail, start, fail, fail for each ad.
			foreach (dynamic ad in new object[] { native, rectangle }) {
				ad.Load();
				ad.OnApplicationPause(true);
				ad.Play();
				ad.OnApplicationPause(false);
				ad.Play();
				ad.OnApplicationQuit();
				ad.Play();
				ad.Start();
				ad.OnDestroy();
				ad.Play();
			}
			Assert.Equal(new[] {
				"fail life-2", "start life-2", "fail life-2", "fail life-2",
				"fail life-3", "start life-3", "fail life-3", "fail life-3",
			}, viewSeen);
		}

		[Fact]
		public void FailedJavaReadIsLoggedAndKeepsWhatWasRead() {
			// The class name refers to PartJavaObject above.
			var raw = new AndroidJavaObject("Briribex.Tests.Java.PartJavaObject");
			var data = new AdfMovieData(raw);
			// briribexAppId keeps its value while adnetworkKey is null even though its getter
			// exists, so a failed read ends the reading without discarding the fields already
			// read.
			Assert.Equal(("part-1", null), (data.briribexAppId, data.adnetworkKey));
			var error = new AdfMovieError(raw);
			Assert.Equal((7, null), (error.errorCode, error.errorMessage));
			var banner = new AdfBannerInfo(raw);
			var native = new AdfNativeAdInfo(raw);
			var rectangle = new AdfRectangleInfo(raw);
			Assert.Equal((AdfEnum.AdNetwork.AppLovin, "applovin", null), (banner.adnetwork, banner.adnetworkKey, banner.title));
			Assert.Equal((AdfEnum.AdNetwork.AppLovin, "applovin", null), (native.adnetwork, native.adnetworkKey, native.title));
			Assert.Equal((AdfEnum.AdNetwork.AppLovin, "applovin", null), (rectangle.adnetwork, rectangle.adnetworkKey, rectangle.title));
		}

		[Fact]
		public void EventNobodyListensToIsOnlyLogged() {
			// Console output is captured here and restored in finally, so a failing assertion
			// cannot leave later tests writing into this writer.
			TextWriter console = Console.Out;
			var log = new StringWriter();
			Console.SetOut(log);
			try {
				var reward = new AdfMovieReward(Game.NewActivity(out _), "quiet-1");
				reward.Load();
				reward.Play();
				// The event is raised by its method name with its arguments; with no handler on
				// OnFail it only logs the fifth line.
				new AdfBannerEventsPlay().Invoke("onBannerViewPlayFail", new object[] { "quiet-2", new BriribexError(3, "none") });
			} finally {
				Console.SetOut(console);
			}
			// Load and Play with no handlers log four movie events in this order;
			// RemoveEmptyEntries drops the empty item after the last newline.
			Assert.Equal(new[] {
				"AdfMovieEvents - OnPrepareSuccess not listened", "AdfMovieEvents - OnPlayStart not listened",
				"AdfMovieEvents - OnPlayFinish not listened", "AdfMovieEvents - OnCloseAd not listened",
				"AdfBannerEventsPlay - OnFail not listened",
			}, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
		}
	}
}
