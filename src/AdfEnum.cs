using UnityEngine;

namespace Briribex
{
	/// <summary>
	/// The SDK's enums in C#, and their mapping to the Java constants of the same name. A value
	/// with no Java constant maps to null; a Java constant that is null or unknown maps to Unknown.
	/// </summary>
	public class AdfEnum
	{
		public enum Gender { Unknown, Male, Female }
		public enum AdType { MovieReward, MovieInterstitial, NativeAdFlex }
		public enum AdNetwork { Unknown, AdMob, AppLovin, UnityAds }

		public static AndroidJavaObject GenderToJava(Gender gender) {
			switch (gender) {
			case Gender.Male: return JavaConstant("Gender", "MALE");
			case Gender.Female: return JavaConstant("Gender", "FEMALE");
			default: return null;
			}
		}

		public static Gender GenderFromJava(AndroidJavaObject raw) {
			switch (JavaName(raw)) {
			case "MALE": return Gender.Male;
			case "FEMALE": return Gender.Female;
			default: return Gender.Unknown;
			}
		}

		public static AndroidJavaObject AdTypeToJava(AdType type) {
			switch (type) {
			case AdType.MovieReward: return JavaConstant("AdType", "MOVIE_REWARD");
			case AdType.MovieInterstitial: return JavaConstant("AdType", "MOVIE_INTERSTITIAL");
			case AdType.NativeAdFlex: return JavaConstant("AdType", "NATIVE_AD_FLEX");
			default: return null;
			}
		}

		public static AdNetwork AdNetworkFromJava(AndroidJavaObject raw) {
			switch (JavaName(raw)) {
			case "ADMOB": return AdNetwork.AdMob;
			case "APPLOVIN": return AdNetwork.AppLovin;
			case "UNITYADS": return AdNetwork.UnityAds;
			default: return AdNetwork.Unknown;
			}
		}

		private static AndroidJavaObject JavaConstant(string javaEnum, string name) {
			return new AndroidJavaClass(AdfAndroidBridge.PackageName + javaEnum).GetStatic<AndroidJavaObject>(name);
		}

		private static string JavaName(AndroidJavaObject raw) {
			return raw != null ? raw.Call<string>("name") : null;
		}
	}
}
