// The native types that Module1's thunks take. All but tagSIZE and tagRECT are used only through
// pointers and are opaque here.

public struct HWND__ { }
public struct HMENU__ { }
public struct HICON__ { }
public struct OfficeFrameworkSiteProxy { }
public struct PrinterListHelperSiteProxy { }
public struct SeparatorAutomationSiteProxy { }
public struct ToolBarAutomationSiteProxy { }
public struct GcHandleSlot { }
public struct PrinterListSlot { }
public struct SeparatorSlot { }
public struct ShapeSlot { }
public struct ResSlot { }
public struct TableSlot { }
public struct ToolBarSlot { }
public struct ITalretecMarker { }

namespace Talretec {
	public struct IContextMenuData { }
}

namespace TalretecFrameAutomation {
	public struct ISeparatorAutomationSite { }
}

public struct tagSIZE {
	public int cx;
	public int cy;
}

public struct tagRECT {
	public int left;
	public int top;
	public int right;
	public int bottom;
}

public enum SpecialButton_t {
	Separator
}
