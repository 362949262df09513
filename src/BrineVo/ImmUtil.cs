/*
 * Returns the native IME language query's unsigned result cast to int.
 */
using TalretecBaseModule;
using BrineVo;

namespace BrineVo {
	public class ImmUtil {

		#region Imm 유틸 API
		public static int GetHimLang() {
            uint uiReturnValue = OfficeUtilAPI.TalretecImmUtil_GetHimLang();
			return (int)uiReturnValue;
		}
		#endregion
	}
}
