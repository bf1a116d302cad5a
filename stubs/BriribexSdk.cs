// Stand-in for the ad SDK's Java side (not the real SDK, no ad is fetched): the SDK's static entry
// point, its listener interfaces, enums and the objects its callbacks hand over. Every ad is served
// from BriribexSdk.network; the SDK calls a listener through the proxy's Invoke.
using System.Collections.Generic;
using System.Linq;
using android.app;
using UnityEngine;

namespace jp.briribex.sdk
{
	public interface BriribexMovieListener { }
	public interface BriribexMovieRewardListener { }
	public interface BriribexInterListener { }
	public interface BriribexNativeAdLoadListener { }
	public interface BriribexNativeAdVideoListener { }
	public interface BriribexRectangleLoadListener { }
	public interface BriribexRectangleVideoListener { }
	public interface BriribexBannerVideoListener { }

	public class JavaEnum
	{
		private readonly string constant;

		protected JavaEnum(string constant) {
			this.constant = constant;
		}

		public string name() {
			return constant;
		}
	}

	public sealed class Gender : JavaEnum
	{
		public static readonly Gender MALE = new Gender("MALE");
		public static readonly Gender FEMALE = new Gender("FEMALE");

		private Gender(string constant) : base(constant) { }
	}

	public sealed class AdType : JavaEnum
	{
		public static readonly AdType MOVIE_REWARD = new AdType("MOVIE_REWARD");
		public static readonly AdType MOVIE_INTERSTITIAL = new AdType("MOVIE_INTERSTITIAL");
		public static readonly AdType NATIVE_AD_FLEX = new AdType("NATIVE_AD_FLEX");

		private AdType(string constant) : base(constant) { }
	}

	public sealed class AdNetwork : JavaEnum
	{
		public static readonly AdNetwork ADMOB = new AdNetwork("ADMOB");
		public static readonly AdNetwork APPLOVIN = new AdNetwork("APPLOVIN");
		public static readonly AdNetwork UNITYADS = new AdNetwork("UNITYADS");

		private AdNetwork(string constant) : base(constant) { }

		public string key() {
			return name().ToLowerInvariant();
		}
	}

	public class BriribexMovieData
	{
		private readonly string appId;
		private readonly AdNetwork network = BriribexSdk.network;

		public BriribexMovieData(string appId) {
			this.appId = appId;
		}

		public string getBriribexAppId() {
			return appId;
		}

		public string getAdnetworkKey() {
			return network.key();
		}

		public string getAdnetworkName() {
			return network.name();
		}
	}

	public class BriribexError
	{
		public const int EMPTY_APP_ID = 1, NOT_REGISTERED = 2, NOT_READY = 3;

		private readonly int code;
		private readonly string message;

		public BriribexError(int code, string message) {
			this.code = code;
			this.message = message;
		}

		public int getErrorCode() {
			return code;
		}

		public string getErrorMessage() {
			return message;
		}
	}

	public class BriribexAdInfo
	{
		private readonly string appId;
		private readonly AdNetwork network = BriribexSdk.network;

		public BriribexAdInfo(string appId) {
			this.appId = appId;
		}

		public AdNetwork getAdNetwork() {
			return network;
		}

		public string getAdNetworkKey() {
			return network.key();
		}

		public string getTitle() {
			return "Ad for " + appId;
		}

		public string getDescription() {
			return "Served by " + network.name();
		}
	}

	public static class BriribexSdk
	{
		// The network that every ad is served from.
		public static AdNetwork network = AdNetwork.ADMOB;

		// What the settings calls stored.
		public static Activity activity;
		public static string platformType, platformVersion;
		public static bool movieSoundState, adNetworkTestMode, autoDetectActivityLifeCycle = true;

		private static bool initialized, loading;
		private static AndroidJavaProxy movieListener;
		private static Gender userGender;
		private static int userAge;
		private static bool hasUserConsent;
		private static readonly Dictionary<string, AdType> slots = new Dictionary<string, AdType>();
		private static readonly HashSet<string> prepared = new HashSet<string>();
		private static readonly HashSet<string> openNativeAdFlex = new HashSet<string>();

		// Calls a listener method, as the SDK does, when a listener was set.
		internal static void Notify(AndroidJavaProxy listener, string method, params object[] args) {
			if (listener != null) {
				listener.Invoke(method, args);
			}
		}

		public static void init(Activity act) {
			activity = act;
			initialized = true;
		}

		public static bool isInitialize() {
			return initialized;
		}

		public static void setBriribexMovieListener(AndroidJavaProxy listener) {
			movieListener = listener;
		}

		public static void setUserGender(Gender gender) {
			userGender = gender;
		}

		public static Gender getUserGender() {
			return userGender;
		}

		public static void setUserAge(int age) {
			userAge = age;
		}

		public static int getUserAge() {
			return userAge;
		}

		public static void setHasUserConsent(bool consent) {
			hasUserConsent = consent;
		}

		public static bool getHasUserConsent() {
			return hasUserConsent;
		}

		public static void setActivity(Activity act) {
			activity = act;
		}

		public static void setPlatformInfo(string type, string version) {
			platformType = type;
			platformVersion = version;
		}

		public static void setBriribexMovieSoundState(bool state) {
			movieSoundState = state;
		}

		public static void setAdNetworkTestMode(bool mode) {
			adNetworkTestMode = mode;
		}

		public static void setAutoDetectActivityLifeCycle(bool detect) {
			autoDetectActivityLifeCycle = detect;
		}

		public static void addAppId(string appId, AdType type) {
			slots[appId] = type;
			if (loading) {
				load(appId);
			}
		}

		public static void removeAppId(string appId) {
			slots.Remove(appId);
			prepared.Remove(appId);
		}

		public static void startLoading() {
			loading = true;
			foreach (string appId in slots.Keys.ToList()) {
				load(appId);
			}
		}

		public static void stopLoading() {
			loading = false;
		}

		public static void load(string appId) {
			if (!slots.ContainsKey(appId)) {
				BriribexError error = new BriribexError(BriribexError.NOT_REGISTERED, "appId is not registered: " + appId);
				Notify(movieListener, "onPrepareFailure", appId, error);
				return;
			}
			prepared.Add(appId);
			Notify(movieListener, "onPrepareSucces", appId);
		}

		public static bool IsPrepared(string appId) {
			return prepared.Contains(appId);
		}

		public static void play(string appId) {
			BriribexMovieData data = new BriribexMovieData(appId);
			if (!prepared.Remove(appId)) {
				Notify(movieListener, "onFailedPlaying", data);
				return;
			}
			Notify(movieListener, "onStartPlaying", data);
			Notify(movieListener, "onFinishedPlaying", data);
			if (slots[appId] == AdType.NATIVE_AD_FLEX) {
				openNativeAdFlex.Add(appId);
			} else {
				Notify(movieListener, "onAdClose", data);
			}
		}

		public static void closeNativeAdFlex(string appId) {
			if (openNativeAdFlex.Remove(appId)) {
				Notify(movieListener, "onAdClose", new BriribexMovieData(appId));
			}
		}
	}
}
