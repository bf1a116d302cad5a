// Stand-in for the Android framework and the Unity player's Java side (not the real ones): the
// activity that Unity runs in, and the view that an ad shows in it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace android.app
{
	public class Activity
	{
		// The views put over the activity's own content.
		public readonly List<android.view.View> contentViews = new List<android.view.View>();

		public void runOnUiThread(AndroidJavaRunnable action) {
			action();
		}
	}
}

namespace android.view
{
	public class View
	{
		public const int MATCH_PARENT = -1;

		public int x, y, width, height, gravity;
		public Action onClick;

		// A tap on the view.
		public void performClick() {
			if (onClick != null) {
				onClick();
			}
		}
	}
}

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		public static android.app.Activity currentActivity = new android.app.Activity();
	}
}
