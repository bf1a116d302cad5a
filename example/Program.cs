// A game script's part: start the SDK, then show a rewarded ad and a native ad.
using System;
using Briribex;
using UnityEngine;

// Raw Java activity of the Unity player; it is passed to the SDK's Init and to each ad constructor
// below.
AndroidJavaObject activity = AdfAndroidBridge.GetCurrentActivity();
AdfSdk.Init(activity);
AdfSdk.SetUnityInfo();

AdfMovieReward reward = new AdfMovieReward(activity, "reward-1");
// All handlers are attached before Start and Load so that no prepare or play event is raised
// before a handler exists to receive it.
reward.Events.OnPrepareSuccess += appId => Console.WriteLine("reward prepared: " + appId);
reward.Events.OnPrepareFailure += (appId, error) => Console.WriteLine("reward failed: " + appId + " " + error.errorCode + " " + error.errorMessage);
reward.Events.OnPlayStart += data => Console.WriteLine("reward start: " + data.briribexAppId + " on " + data.adnetworkName);
reward.Events.OnPlayFinish += data => Console.WriteLine("reward finish: " + data.briribexAppId + " on " + data.adnetworkName);
reward.Events.OnPlayFailed += data => Console.WriteLine("reward play failed: " + data.briribexAppId);
reward.Events.OnCloseAd += data => Console.WriteLine("reward closed: " + data.briribexAppId);
// Start, Load, then Play is the same order the tests use for movie ads.
reward.Start();
reward.Load();
reward.Play();

AdfNativeAd native = new AdfNativeAd(activity, "native-1");
native.loadEvents.OnFinish += (info, appId) => Console.WriteLine("native loaded: " + appId + " \"" + info.title + "\" from " + info.adnetwork);
native.loadEvents.OnError += (error, appId) => Console.WriteLine("native load error: " + appId + " " + error.errorCode + " " + error.errorMessage);
native.playEvents.OnStart += appId => Console.WriteLine("native start: " + appId);
native.playEvents.OnFinish += (appId, isVideoAd) => Console.WriteLine("native finish: " + appId + " video " + isVideoAd);
native.playEvents.OnFail += (appId, error) => Console.WriteLine("native play failed: " + appId + " " + error.errorMessage);
native.Load();
// Puts the native ad's view over the activity; the tests see it appear in the activity's view
// list.
native.OverlayOnActivity();
native.Play();
