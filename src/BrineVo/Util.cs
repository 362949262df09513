/*
 * Small helpers: a temp folder path, a conversion from native RECT to WPF Rect, and a native
 * registry path lookup marshalled to a .NET string.
 */
using System;
using System.Security.Cryptography;
using System.Windows;
using TalretecBaseModule;

namespace BrineVo {
	public partial class PathUtil {
		public static string GetTemp() {
			return PathToAbsolute("${Temp}\\");
		}
	}
	public class Util {
		/// <summary>
		/// The native RECT as a WPF Rect: at left, top, with width right-left and height bottom-top.
		/// </summary>
		public static Rect ConvertCShapRect(tagRECT rect) {
			// WPF Rect throws when right is less than left or bottom less than top, because width
			// or height would be negative.
			return new Rect(rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top);
		}
	}

    public class AddonManagerUtilProxy {
        public static string GetRegPathFromDestProgram(uint programType, uint addonModuleType) {
            IntPtr pathPtr = OfficeUtilAPI.TalretecAddonManager_GetRegPathFromDestProgram(programType, addonModuleType);
            // A zero pointer from the native lookup is returned as null instead of being
            // marshalled.
            if (pathPtr == IntPtr.Zero) return null;
            string pathString = MarshalUtil.ToNetString(pathPtr);
            return pathString;
        }
    }

    public class AddonWorkspaceManagerProxy {
    }

}
