/*
 * Exposes a Java-side ad SDK to Unity on Android. Each static method forwards by method name
 * through AdfAndroidBridge.BriribexSdkCall, converting enum arguments to Java objects first. Init
 * calls the Java init and then registers a MovieListener proxy. Java movie callbacks go to that
 * proxy, which passes their arguments on unchanged to the AdfMovieEvents held by the single shared
 * AdfSdk instance.
 */
using UnityEngine;

namespace Briribex
{
    /// <summary>
    /// Receives Java movie callbacks by method name. Each callback is passed unchanged to the
    /// matching Notify method on AdfSdk.Instance.Events, so subscribers on that object see every
    /// event, whichever code called Init.
    /// </summary>
    class MovieListener : AndroidJavaProxy
    {
        public MovieListener() : base(AdfAndroidBridge.PackageName + "BriribexMovieListener")
        {
        }

        /// <summary>
        /// The spelling of this name must stay as the Java interface declares it, because proxy
        /// dispatch matches on the name.
        /// </summary>
        void onPrepareSucces(string appId)
        {
            AdfSdk.Instance.Events.NotifyPrepareSuccess(appId);
        }

        void onPrepareFailure(string appId, AndroidJavaObject error)
        {
            AdfSdk.Instance.Events.NotifyPrepareFailure(appId, error);
        }

        void onStartPlaying(AndroidJavaObject data)
        {
            AdfSdk.Instance.Events.NotifyStartPlaying(data);
        }

        void onFinishedPlaying(AndroidJavaObject data)
        {
            AdfSdk.Instance.Events.NotifyFinishedPlaying(data);
        }

        void onFailedPlaying(AndroidJavaObject data)
        {
            AdfSdk.Instance.Events.NotifyFailedPlaying(data);
        }

        void onAdClose(AndroidJavaObject data)
        {
            AdfSdk.Instance.Events.NotifyAdClose(data);
        }
    }

    public sealed class AdfSdk
    {

        /// <summary>
        /// This is the single event hub that MovieListener writes into, reached through Instance.
        /// </summary>
        public AdfMovieEvents Events = new AdfMovieEvents();

        //静的インスタンス
        static private readonly AdfSdk instance;

        //静的コンストラクタ
        static AdfSdk()
        {
            // The static constructor creates the instance before Instance is first read, so a
            // MovieListener callback always finds a non-null object.
            instance = new AdfSdk();
        }

        private AdfSdk() //このクラスのインスタンスを生成不可にする
        {
            
        }

        public static AdfSdk Instance
        {
            get
            {
                return instance;
            }
        }



        /// <summary>
        /// Android SDK initialize
        /// </summary>
        public static void Init(AndroidJavaObject activity)
        {
            // A null activity returns silently, so neither init nor listener registration happens
            // and no movie events arrive.
            if (activity == null) {
                return;
            }
            AdfAndroidBridge.BriribexSdkCall("init", activity);
            // The listener is registered after init, using a new proxy on each call.
            AdfAndroidBridge.BriribexSdkCall("setBriribexMovieListener", new MovieListener());
        }

        /// <summary>
        /// Set user's gender.
        /// </summary>
        /// <param name="gender">Gender.</param>
        public static void SetUserGender(AdfEnum.Gender gender)
        {
            AndroidJavaObject jwGender = AdfEnum.GenderToJava(gender);
            // When the gender has no Java counterpart the call is skipped, and the Java-side value
            // stays as it was.
            if (jwGender != null) {
                AdfAndroidBridge.BriribexSdkCall("setUserGender", jwGender);
            }
        }

        /// <summary>
        /// Gets the user's gender.
        /// </summary>
        /// <returns>The user gender.</returns>
        public static AdfEnum.Gender GetUserGender()
        {
            // The Java enum object is mapped back through AdfEnum.GenderFromJava.
            return AdfEnum.GenderFromJava(AdfAndroidBridge.BriribexSdkCall<AndroidJavaObject>("getUserGender"));
        }

        /// <summary>
        /// Set user's age.
        /// </summary>
        /// <param name="age">age.</param>
        public static void SetUserAge(int age)
        {
            AdfAndroidBridge.BriribexSdkCall("setUserAge", age);
        }

        /// <summary>
        /// Gets the user's age.
        /// </summary>
        /// <returns>The user age.</returns>
        public static int GetUserAge()
        {
            return AdfAndroidBridge.BriribexSdkCall<int>("getUserAge");
        }

        public static void SetHasUserConsent(bool hasUserConsent){
            AdfAndroidBridge.BriribexSdkCall("setHasUserConsent", hasUserConsent);
        }

        public static bool GetHasUserConsent() {
            return AdfAndroidBridge.BriribexSdkCall<bool>("getHasUserConsent");
        }

        public static void SetActivity(AndroidJavaObject activity)
        {
            if (activity == null) {
                return;
            }
            AdfAndroidBridge.BriribexSdkCall("setActivity", activity);
        }

        public static void StartLoading()
        {
            AdfAndroidBridge.BriribexSdkCall("startLoading");
        }

        public static void StopLoading()
        {
            AdfAndroidBridge.BriribexSdkCall("stopLoading");
        }

        public static void AddAppId(string appId, AdfEnum.AdType type)
        {
            AndroidJavaObject jwAdType = AdfEnum.AdTypeToJava(type);
            if (jwAdType != null) {
                // As with gender, an ad type that converts to null means the app id is never
                // registered.
                AdfAndroidBridge.BriribexSdkCall("addAppId", appId, jwAdType);
            }
        }

        public static void RemoveAppId(string appId)
        {
            AdfAndroidBridge.BriribexSdkCall("removeAppId", appId);
        }

        public static bool IsPrepared(string appId)
        {
            return AdfAndroidBridge.BriribexSdkCall<bool>("IsPrepared", appId);
        }

        public static void Load(string appId)
        {
            AdfAndroidBridge.BriribexSdkCall("load", appId);
        }

        public static void Play(string appId)
        {
            AdfAndroidBridge.BriribexSdkCall("play", appId);
        }

        public static void CloseNativeAdFlex(string appId)
        {
            AdfAndroidBridge.BriribexSdkCall("closeNativeAdFlex", appId);
        }

        public static bool IsInitialize()
        {
            return AdfAndroidBridge.BriribexSdkCall<bool>("isInitialize");
        }

        public static void SetPlatformInfo(string type, string version)
        {
            AdfAndroidBridge.BriribexSdkCall("setPlatformInfo", type, version);
        }

        public static void SetBriribexMovieSoundState(bool state)
        {
            AdfAndroidBridge.BriribexSdkCall("setBriribexMovieSoundState", state);
        }

        public static void SetTestMode(bool mode)
        {
            // Test mode is applied only when a current activity exists. In that case the Java init
            // runs again with that activity before the mode is set. With no activity, the call
            // does nothing.
            AndroidJavaObject jwActivity = AdfAndroidBridge.GetCurrentActivity();
            if (jwActivity != null) {
                AdfAndroidBridge.BriribexSdkCall("init", jwActivity);
                AdfAndroidBridge.BriribexSdkCall("setAdNetworkTestMode", mode);
            }
        }

        public static void SetUnityInfo()
        {
            // Reports a fixed platform type "unity" and version "3.0.0" through SetPlatformInfo.
            SetPlatformInfo("unity", "3.0.0");
        }
    }
}
