using System;
using System.Runtime.InteropServices;

namespace TalretecBaseModule {
	public static class MarshalUtil {
		/// <summary>
		/// Reads the NUL-terminated UTF-16 string at the pointer.
		/// </summary>
		public static string ToNetString(IntPtr text) {
			return Marshal.PtrToStringUni(text);
		}

		public static unsafe string ToNetString(ushort* text) {
			return new string((char*)text);
		}
	}
}
