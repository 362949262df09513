/*
 * Passes a window handle to the native screenshot call and returns its bitmap handle unchanged.
 */
using System;
using System.Windows.Interop;

namespace BrineVo {
	public class ScreenShotUtil {
		
		static public IntPtr CreateWindowScreenShot(IntPtr hwnd) {
			IntPtr hBitmap = OfficeUtilAPI.TalretecScreenShot_CreateWindowScreenShot(hwnd);
			return hBitmap;
		}
	}
}
