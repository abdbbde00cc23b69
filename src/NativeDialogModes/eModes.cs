/*
 * Two dialog modes with fixed values; WEBVIEW_DIALOG_MODE, being 0, is the default.
 */
using UnityEngine;

namespace NativeDialogModes {
	public enum eModes
	{
		WEBVIEW_DIALOG_MODE                    = 0,
		FAST_APP_SWITCH_SHARE_DIALOG           = 1
	};

}
