/*
 * Declares two classes, DrawUtil and ColorUtil, with no members.
 */
using TalretecBaseModule;

namespace BrineVo {
	public class DrawUtil {

	}

	public class ColorUtil {
		
	}
}
