/*
 * Turns calls on a Java listener interface into C# events. Unity's AndroidJavaProxy takes the
 * interface name built from AdfAndroidBridge.PackageName and routes each Java call to the private
 * method here with the same name. That method raises the matching event, or only logs when no
 * handler is attached.
 */
using UnityEngine;

namespace Briribex
{
    public class AdfRectangleEventsPlay : AndroidJavaProxy
    {
        /// <summary>
        /// All four events start with no handlers, so until a caller subscribes each callback only
        /// writes its "not listened" log line.
        /// </summary>
        public AdfRectangleEventsPlay() : base(AdfAndroidBridge.PackageName + "BriribexRectangleVideoListener")
        {
            this.OnStart    = null;
            this.OnFinish   = null;
            this.OnFail     = null;
            this.OnClicked  = null;
        }

        public delegate void PlayStartHandler(string appId);
        public delegate void PlayFinishHandler(string appId, bool isVideoAd);
        public delegate void PlayFailHandler(string appId, AdfMovieError error);
        public delegate void ClickedHandler(string appId);

        public event PlayStartHandler OnStart;
        public event PlayFinishHandler OnFinish;
        public event PlayFailHandler OnFail;
        public event ClickedHandler OnClicked;

        /// <summary>
        /// Java reaches this method by its name through the proxy, so the name and parameter list
        /// must match the Java interface for the callback to arrive.
        /// </summary>
        void onRectangleViewPlayStart(string appId)
        {
            if (OnStart != null) {
                Debug.Log("AdfRectangleEventsPlay - OnStart called");
                this.OnStart(appId);
            } else {
                Debug.Log("AdfRectangleEventsPlay - OnStart not listened");
            }
        }

        void onRectangleViewPlayFinish(string appId, bool isVideoAd)
        {
            if (OnFinish != null) {
                Debug.Log("AdfRectangleEventsPlay - OnFinish called");
                this.OnFinish(appId, isVideoAd);
            } else {
                Debug.Log("AdfRectangleEventsPlay - OnFinish not listened");
            }
        }

        /// <summary>
        /// Handlers never get the raw Java error, because it is wrapped in a new AdfMovieError on
        /// each call.
        /// </summary>
        void onRectangleViewPlayFail(string appId, AndroidJavaObject error)
        {
            if (OnFail != null) {
                Debug.Log("AdfRectangleEventsPlay - OnFail called");
                this.OnFail(appId, new AdfMovieError(error));
            } else {
                Debug.Log("AdfRectangleEventsPlay - OnFail not listened");
            }
        }

        void onRectangleViewClicked(string appId)
        {
            if (OnClicked != null) {
                Debug.Log("AdfRectangleEventsPlay - OnClicked called");
                this.OnClicked(appId);
            } else {
                Debug.Log("AdfRectangleEventsPlay - OnClicked not listened");
            }
        }
    }
}
