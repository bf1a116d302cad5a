/*
 * xUnit tests that drive the plug-in's C# API against the stubbed Java SDK, then read the stub's
 * static fields and the activity's view list to check what arrived. Game makes a fresh Unity
 * activity for each test and turns events into ordered strings, so each test compares one list of
 * lines with the expected sequence. State in BriribexSdk and AdfSdk.Instance carries over between
 * tests. For that reason tests set BriribexSdk.network and autoDetectActivityLifeCycle themselves,
 * and replace AdfSdk.Instance.Events before acting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using android.app;
using android.view;
using Briribex;
using com.unity3d.player;
using jp.briribex.sdk;
using UnityEngine;
using Xunit;

// The SDK's stand-in and AdfSdk.Instance are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Briribex.Tests
{
	/// <summary>
	/// Helpers shared by the tests: activity setup, event recording and the view command script
	/// with its expected results.
	/// </summary>
	static class Game
	{
		// A new activity for the Unity player, taken as a game's script takes it.
		public static AndroidJavaObject NewActivity(out Activity activity) {
			// Sets the stub's current activity and reads it back through the bridge, so the
			// returned wrapper points at the same object as the out activity; the Assert.Same
			// checks rely on this.
			activity = UnityPlayer.currentActivity = new Activity();
			return AdfAndroidBridge.GetCurrentActivity();
		}

		/// <summary>
		/// One handler per movie event, each appending a line, so the list shows the order of
		/// arrival; start lines carry the network's name and then its key, as in "start slot-1
		/// ADMOB admob".
		/// </summary>
		public static List<string> Record(AdfMovieEvents events) {
			var seen = new List<string>();
			events.OnPrepareSuccess += id => seen.Add("prepared " + id);
			events.OnPrepareFailure += (id, error) => seen.Add("not prepared " + id + " " + error.errorCode + " " + error.errorMessage);
			events.OnPlayStart += data => seen.Add("start " + data.briribexAppId + " " + data.adnetworkName + " " + data.adnetworkKey);
			events.OnPlayFinish += data => seen.Add("finish " + data.briribexAppId);
			events.OnPlayFailed += data => seen.Add("failed " + data.briribexAppId);
			events.OnCloseAd += data => seen.Add("close " + data.briribexAppId);
			return seen;
		}

		// Runs every view command of a native or rectangle ad, and notes the view after each.
		public static List<string> ViewCommands(dynamic ad, Activity activity) {
			var states = new List<string>();
			Action note = () => {
				// Gives "off" unless exactly one view is on the activity; otherwise gives the view
				// as "x,y widthxheight gGravity", e.g. "5,6 300x250 g0".
				View v = activity.contentViews.Count == 1 ? activity.contentViews[0] : null;
				states.Add(v == null ? "off" : v.x + "," + v.y + " " + v.width + "x" + v.height + " g" + v.gravity);
			};
			ad.OverlayOnActivity(10, 20); note();
			ad.Move(5, 6); note();
			ad.ChangeAdSize(300, 250); note();
			// The stub ORs the two gravities: 1 | 48 gives g49 here, and 5 | 80 gives g85 on the
			// next line, with the display sizes ignored.
			ad.SetGravity(1, 48); note();
			ad.SetGravity(5, 80, 1080f, 1920f); note();
			// FitWidth sets the width to MATCH_PARENT, which shows as -1, and replaces the gravity
			// with 16.
			ad.FitWidth(16); note();
			// Remove takes the view off ("off"); the plain OverlayOnActivity after it puts the
			// same view back with its position, size and gravity unchanged.
			ad.Remove(); note();
			ad.OverlayOnActivity(); note();
			ad.FitWidth(48, 1920f); note();
			return states;
		}

		/// <summary>
		/// One expected note per command in ViewCommands; the starting 320x180 is the size both
		/// view tests begin with.
		/// </summary>
		public static readonly string[] ViewStates = {
			"10,20 320x180 g0", "5,6 320x180 g0", "5,6 300x250 g0", "5,6 300x250 g49", "5,6 300x250 g85",
			"5,6 -1x250 g16", "off", "5,6 -1x250 g16", "5,6 -1x250 g48",
		};
	}

	public class JobTests
	{
		[Fact]
		public void SdkStartRegistersTheMovieListener() {
			AndroidJavaObject act = Game.NewActivity(out Activity activity);
			// Events are replaced before Init so that the prepare event lands in this test's list
			// and not in one left by an earlier test.
			List<string> seen = Game.Record(AdfSdk.Instance.Events = new AdfMovieEvents());
			AdfSdk.Init(act);
			Assert.True(AdfSdk.IsInitialize());
			// The SDK is expected to hold the C# activity that the wrapper points at, not the
			// wrapper itself.
			Assert.Same(activity, BriribexSdk.activity);
			AdfSdk.AddAppId("start-1", AdfEnum.AdType.MovieReward);
			AdfSdk.Load("start-1");
			Assert.Equal(new[] { "prepared start-1" }, seen);
		}

		[Fact]
		public void UserProfileAndConsentReachTheSdk() {
			AdfSdk.SetUserGender(AdfEnum.Gender.Female);
			Assert.Equal(AdfEnum.Gender.Female, AdfSdk.GetUserGender());
			// Unknown has no Java constant, and the test expects setting it to leave Female
			// stored.
			AdfSdk.SetUserGender(AdfEnum.Gender.Unknown);
			Assert.Equal(AdfEnum.Gender.Female, AdfSdk.GetUserGender());
			AdfSdk.SetUserGender(AdfEnum.Gender.Male);
			Assert.Equal(AdfEnum.Gender.Male, AdfSdk.GetUserGender());
			AdfSdk.SetUserAge(27);
			Assert.Equal(27, AdfSdk.GetUserAge());
			AdfSdk.SetHasUserConsent(true);
			Assert.True(AdfSdk.GetHasUserConsent());
			AdfSdk.SetHasUserConsent(false);
			Assert.False(AdfSdk.GetHasUserConsent());
		}

		[Fact]
		public void AdSlotsPrepareAndPlayThroughTheSdk() {
			AdfSdk.Init(Game.NewActivity(out _));
			// Reset because another test may have left a different network; the stub's movie data
			// reads it when created during Play.
			BriribexSdk.network = jp.briribex.sdk.AdNetwork.ADMOB;
			List<string> seen = Game.Record(AdfSdk.Instance.Events = new AdfMovieEvents());
			AdfSdk.AddAppId("slot-1", AdfEnum.AdType.MovieInterstitial);
			AdfSdk.Load("slot-1");
			Assert.True(AdfSdk.IsPrepared("slot-1"));
			AdfSdk.Play("slot-1");
			Assert.False(AdfSdk.IsPrepared("slot-1"));
			// A NativeAdFlex slot gets no close event after Play. The marker line added before
			// CloseNativeAdFlex shows that close arrives only with that call.
			AdfSdk.AddAppId("flex-1", AdfEnum.AdType.NativeAdFlex);
			AdfSdk.Load("flex-1");
			AdfSdk.Play("flex-1");
			seen.Add("-- flex open");
			AdfSdk.CloseNativeAdFlex("flex-1");
			Assert.Equal(new[] {
				"prepared slot-1", "start slot-1 ADMOB admob", "finish slot-1", "close slot-1",
				"prepared flex-1", "start flex-1 ADMOB admob", "finish flex-1", "-- flex open", "close flex-1",
			}, seen);
		}

		// Slots of other tests are loaded too: only this test's are read.
		[Fact]
		public void StartLoadingPreparesEverySlotUntilStopped() {
			AdfSdk.Init(Game.NewActivity(out _));
			List<string> seen = Game.Record(AdfSdk.Instance.Events = new AdfMovieEvents());
			AdfSdk.AddAppId("auto-1", AdfEnum.AdType.MovieReward);
			// StartLoading prepares auto-1. auto-2, added while loading, is prepared at once.
			// auto-3, added after StopLoading, is not.
			AdfSdk.StartLoading();
			AdfSdk.AddAppId("auto-2", AdfEnum.AdType.MovieInterstitial);
			AdfSdk.StopLoading();
			AdfSdk.AddAppId("auto-3", AdfEnum.AdType.MovieReward);
			Assert.False(AdfSdk.IsPrepared("auto-3"));
			// Removing the slot also drops its prepared state, so the Load that follows fails with
			// code 2, NOT_REGISTERED.
			AdfSdk.RemoveAppId("auto-1");
			Assert.False(AdfSdk.IsPrepared("auto-1"));
			AdfSdk.Load("auto-1");
			Assert.Equal(new[] {
				"prepared auto-1", "prepared auto-2", "not prepared auto-1 2 appId is not registered: auto-1",
			}, seen.Where(s => s.Contains("auto-")));
		}

		[Fact]
		public void SettingsReachTheSdk() {
			AndroidJavaObject act = Game.NewActivity(out Activity activity);
			AdfSdk.SetActivity(act);
			// SetActivity(null) is expected to keep the activity set just before.
			AdfSdk.SetActivity(null);
			Assert.Same(activity, BriribexSdk.activity);
			AdfSdk.SetUnityInfo();
			Assert.Equal(("unity", "3.0.0"), (BriribexSdk.platformType, BriribexSdk.platformVersion));
			AdfSdk.SetBriribexMovieSoundState(true);
			Assert.True(BriribexSdk.movieSoundState);
			// The new activity is not passed in; the test expects SetTestMode itself to hand the
			// SDK the current activity.
			Game.NewActivity(out Activity current);
			AdfSdk.SetTestMode(true);
			Assert.Same(current, BriribexSdk.activity);
			Assert.True(BriribexSdk.adNetworkTestMode);
		}

		/// <summary>
		/// Shared body for both movie ad classes: one Play consumes the prepared state, and the
		/// events come in the order prepare, start, finish, close.
		/// </summary>
		static void LoadsAndPlays(AdfMovieAd ad, string appId) {
			List<string> seen = Game.Record(ad.Events);
			ad.Start();
			ad.Load();
			Assert.True(ad.IsPrepared());
			ad.Play();
			Assert.False(ad.IsPrepared());
			Assert.Equal(new[] { "prepared " + appId, "start " + appId + " ADMOB admob", "finish " + appId, "close " + appId }, seen);
			// Callers set this to true first, so the assert shows that the ad's construction or
			// its calls turned lifecycle auto-detection off.
			Assert.False(BriribexSdk.autoDetectActivityLifeCycle);
		}

		[Fact]
		public void RewardedVideoLoadsAndPlays() {
			BriribexSdk.network = jp.briribex.sdk.AdNetwork.ADMOB;
			BriribexSdk.autoDetectActivityLifeCycle = true;
			LoadsAndPlays(new AdfMovieReward(Game.NewActivity(out _), "reward-1"), "reward-1");
		}

		[Fact]
		public void InterstitialVideoLoadsAndPlays() {
			BriribexSdk.network = jp.briribex.sdk.AdNetwork.ADMOB;
			BriribexSdk.autoDetectActivityLifeCycle = true;
			LoadsAndPlays(new AdfInterstitial(Game.NewActivity(out _), "inter-1"), "inter-1");
		}

		/// <summary>
		/// dynamic lets the same steps drive both view ad classes; the view commands run after
		/// Play, on a view already shown.
		/// </summary>
		static void LoadsPlaysAndShowsItsView(dynamic ad, Activity activity, Func<AndroidJavaObject> getView, Action release) {
			ad.Start();
			ad.Load();
			Assert.True(ad.IsPrepared());
			ad.Play();
			Assert.Equal(Game.ViewStates, Game.ViewCommands(ad, activity));
			// Taps the stub view, whose click handler sends the clicked event, so "clicked" is the
			// last recorded line.
			getView().Call("performClick");
			// Releasing is expected to take the view off the activity and drop it, so the getter
			// then yields null.
			release();
			Assert.Empty(activity.contentViews);
			Assert.Null(getView());
		}

		[Fact]
		public void NativeAdLoadsPlaysAndShowsItsView() {
			// Set before Load, because the stub's ad info captures the network when it is created
			// during Load.
			BriribexSdk.network = jp.briribex.sdk.AdNetwork.APPLOVIN;
			AndroidJavaObject act = Game.NewActivity(out Activity activity);
			var ad = new AdfNativeAd(act, "native-1");
			var seen = new List<string>();
			ad.loadEvents.OnFinish += (info, id) => seen.Add("loaded " + id + " " + info.adnetwork + " " + info.adnetworkKey + " " + info.title + " / " + info.description);
			ad.playEvents.OnStart += id => seen.Add("start " + id);
			ad.playEvents.OnFinish += (id, isVideoAd) => seen.Add("finish " + id + " " + isVideoAd);
			ad.playEvents.OnClicked += id => seen.Add("clicked " + id);
			LoadsPlaysAndShowsItsView(ad, activity, ad.GetNativeAdView, ad.ReleaseNativeAdView);
			// "AppLovin" is the C# enum name, "applovin" the lowercased Java key; title and
			// description are the stub's fixed texts.
			Assert.Equal(new[] { "loaded native-1 AppLovin applovin Ad for native-1 / Served by APPLOVIN", "start native-1", "finish native-1 True", "clicked native-1" }, seen);

			// The list is empty after the release above, so index 0 is this new view, and its size
			// arguments are expected to reach it unchanged.
			new AdfNativeAd(act, "native-2", 640, 360).OverlayOnActivity();
			Assert.Equal((640, 360), (activity.contentViews[0].width, activity.contentViews[0].height));
		}

		[Fact]
		public void RectangleAdLoadsPlaysAndShowsItsView() {
			BriribexSdk.network = jp.briribex.sdk.AdNetwork.UNITYADS;
			AndroidJavaObject act = Game.NewActivity(out Activity activity);
			var ad = new AdfRectangle(act, "rect-1", 320, 180);
			var seen = new List<string>();
			ad.loadEvents.OnFinish += (info, id) => seen.Add("loaded " + id + " " + info.adnetwork + " " + info.adnetworkKey + " " + info.title + " / " + info.description);
			ad.playEvents.OnStart += id => seen.Add("start " + id);
			ad.playEvents.OnFinish += (id, isVideoAd) => seen.Add("finish " + id + " " + isVideoAd);
			ad.playEvents.OnClicked += id => seen.Add("clicked " + id);
			LoadsPlaysAndShowsItsView(ad, activity, ad.GetRectangleView, ad.ReleaseRectangleView);
			Assert.Equal(new[] { "loaded rect-1 UnityAds unityads Ad for rect-1 / Served by UNITYADS", "start rect-1", "finish rect-1 True", "clicked rect-1" }, seen);
		}

		[Fact]
		public void BannerEventsAndInfoReachTheGame() {
			var events = new AdfBannerEventsPlay();
			var seen = new List<string>();
			events.OnStart += id => seen.Add("start " + id);
			events.OnFinish += (id, isVideoAd) => seen.Add("finish " + id + " " + isVideoAd);
			events.OnFail += (id, error) => seen.Add("fail " + id + " " + error.errorCode + " " + error.errorMessage);
			events.OnClicked += id => seen.Add("clicked " + id);
			// Calls Invoke with the method names and arguments the Java SDK would use, with no ad
			// involved.
			events.Invoke("onBannerViewPlayStart", new object[] { "banner-1" });
			events.Invoke("onBannerViewPlayFinish", new object[] { "banner-1", false });
			// Code 3 is the stub's NOT_READY; the handler line is expected to show the code and
			// the message.
			events.Invoke("onBannerViewPlayFail", new object[] { "banner-1", new BriribexError(BriribexError.NOT_READY, "no fill") });
			events.Invoke("onBannerViewClicked", new object[] { "banner-1" });
			Assert.Equal(new[] { "start banner-1", "finish banner-1 False", "fail banner-1 3 no fill", "clicked banner-1" }, seen);

			// Set before the raw ad info is built, because its field initializer captures the
			// network at construction.
			BriribexSdk.network = jp.briribex.sdk.AdNetwork.UNITYADS;
			var info = new AdfBannerInfo(new AndroidJavaObject("jp.briribex.sdk.BriribexAdInfo", "banner-1"));
			Assert.Equal((AdfEnum.AdNetwork.UnityAds, "unityads", "Ad for banner-1", "Served by UNITYADS"), (info.adnetwork, info.adnetworkKey, info.title, info.description));
		}
	}
}
