/*
 * Holds one rectangle ad's network, network key, title and description, copied from a Java object
 * by calling its getters through AdfAndroidBridge.
 */
using System;
using UnityEngine;
namespace Briribex
{
    /// <summary>
    /// ネイティブ広告情報(ネイティブ広告フォーマット)
    /// </summary>
    public class AdfRectangleInfo
    {
        public AdfEnum.AdNetwork adnetwork;
        public string adnetworkKey;
        public string title;
        public string description;

        /// <summary>
        /// Leaves the strings null and adnetwork at the enum's default value.
        /// </summary>
        public AdfRectangleInfo()
        {
        }

        public AdfRectangleInfo(AndroidJavaObject raw)
        {
            Reset(raw);
        }

        /// <summary>
        /// A null argument changes nothing. If a Java call throws, the exception is only logged,
        /// and the fields set before it keep their new values while the rest keep their old ones.
        /// </summary>
        public void Reset(AndroidJavaObject raw)
        {
            if (raw == null) {
                return;
            }
            try {
                adnetwork = AdfEnum.AdNetworkFromJava(AdfAndroidBridge.Call<AndroidJavaObject>(raw, "getAdNetwork"));
                adnetworkKey = AdfAndroidBridge.Call<string>(raw, "getAdNetworkKey");
                title = AdfAndroidBridge.Call<string>(raw, "getTitle");
                description = AdfAndroidBridge.Call<string>(raw, "getDescription");
            } catch (Exception e) {
                Debug.Log("call Java failed[" + e.StackTrace + "]");
            }
        }
    }
}
