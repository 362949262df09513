using System;
using System.Runtime.InteropServices;

namespace BrineVo {
	/// <summary>
	/// P/Invoke declarations of the suite's native utility library.
	/// </summary>
	public static unsafe class OfficeUtilAPI {
		const string OfficeUtil = "OfficeUtil";

		[DllImport(OfficeUtil)]
		public static extern IntPtr GetAddonActionManager();

		[DllImport(OfficeUtil)]
		public static extern int TalretecAddonActionManager_DoAction(IntPtr manager, uint actionId);

		/// <summary>
		/// Returns an HBITMAP, or zero when the action has no icon at that size.
		/// </summary>
		[DllImport(OfficeUtil)]
		public static extern IntPtr TalretecAddonActionManager_GetBitmapSource(IntPtr manager, int actionId, uint imageSizeType);

		[DllImport(OfficeUtil)]
		public static extern IntPtr TalretecScreenShot_CreateWindowScreenShot(IntPtr hwnd);

		[DllImport(OfficeUtil)]
		public static extern uint TalretecImmUtil_GetHimLang();

		/// <summary>
		/// Returns UTF-16 text, or zero when there is no path.
		/// </summary>
		[DllImport(OfficeUtil)]
		public static extern IntPtr TalretecAddonManager_GetRegPathFromDestProgram(uint programType, uint addonModuleType);

		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(void* hObject);
	}
}
