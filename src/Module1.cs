/*
 * These static methods let native proxy structures call into managed site objects. Each proxy
 * holds GCHandle values in slots at fixed byte offsets (4, 8, 12, 20 or 36), and each forwarding
 * method reads the handle there, takes its Target, casts it to the site interface and calls it.
 * Where the native side needs them, results are converted into native SIZE, RECT or HWND values.
 * The slot helpers allocate, copy, retarget and free these handles. A slot must hold a live handle
 * with a target set before any forwarding call, and the handle should be freed after the last one.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using TalretecBaseModule;
using BrineVo;

unsafe partial class Module1 {
#pragma warning disable 1591
/// <summary>
/// The zero handle becomes a null HWND so native callers can test it the usual way.
/// </summary>
internal static unsafe HWND__* GetInPlaceViewHandle(OfficeFrameworkSiteProxy* proxy) {
IntPtr handle = GetSiteCli((GcHandleSlot*)((byte*)proxy + 20)).GetInPlaceViewHandle(); return handle == IntPtr.Zero ? null : (HWND__*)handle.ToPointer();
}
/// <summary>
/// The cast truncates each double toward zero, so a managed size of 120.9 by 80.4 gives cx 120 and
/// cy 80. Returning the caller's buffer lets the call be used inside a native expression.
/// </summary>
internal static unsafe tagSIZE* GetInPlaceViewMinSize(OfficeFrameworkSiteProxy* proxy, tagSIZE* sizeRet) {
System.Windows.Size size = GetSiteCli((GcHandleSlot*)((byte*)proxy + 20)).GetInPlaceViewMinSize(); sizeRet->cx = (int)size.Width; sizeRet->cy = (int)size.Height; return sizeRet;
}
internal static unsafe void SetActiveOleInPlaceOk(OfficeFrameworkSiteProxy* proxy, [MarshalAs(UnmanagedType.U1)] bool activeOK) {
GetSiteCli((GcHandleSlot*)((byte*)proxy + 20)).ActiveOleInPlaceOK(activeOK);
}
internal static unsafe void SetInitializingOleInPlace(OfficeFrameworkSiteProxy* proxy, [MarshalAs(UnmanagedType.U1)] bool initializing) {
GetSiteCli((GcHandleSlot*)((byte*)proxy + 20)).InitializingOleInPlace(initializing);
}
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool IsOleInPlaceServerMode(OfficeFrameworkSiteProxy* proxy) {
return GetSiteCli((GcHandleSlot*)((byte*)proxy + 20)).IsOleInPlaceServerMode();
}
internal static unsafe int GetOleInPlaceToolbarHeight(OfficeFrameworkSiteProxy* proxy) {
return GetSiteCli((GcHandleSlot*)((byte*)proxy + 20)).GetOleInPlaceToolbarHeight();
}
internal static unsafe void EnableOleInPlaceDialog(OfficeFrameworkSiteProxy* proxy, [MarshalAs(UnmanagedType.U1)] bool enable) {
GetSiteCli((GcHandleSlot*)((byte*)proxy + 20)).EnableOleInPlaceDialog(enable);
}
internal static unsafe void StartOleFrameMode(OfficeFrameworkSiteProxy* proxy, [MarshalAs(UnmanagedType.U1)] bool inPlace) {
GetSiteCli((GcHandleSlot*)((byte*)proxy + 20)).StartOleFrameMode(inPlace);
}
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool IsOleFrameMode(OfficeFrameworkSiteProxy* proxy) {
return GetSiteCli((GcHandleSlot*)((byte*)proxy + 20)).IsOleFrameMode();
}
internal static unsafe void EndOleFrameMode(OfficeFrameworkSiteProxy* proxy) {
GetSiteCli((GcHandleSlot*)((byte*)proxy + 20)).EndOleFrameMode();
}
internal static unsafe tagRECT* GetOleFrameRect(OfficeFrameworkSiteProxy* proxy, tagRECT* oleRectRet) {
// Each edge is truncated on its own. Left 10.7 and Right 200.2 give 10 and 200, so the native
// width is 190 even though the managed Width is 189.5.
System.Windows.Rect rect = GetSiteCli((GcHandleSlot*)((byte*)proxy + 20)).GetOleFrameRect(); oleRectRet->left = (int)rect.Left; oleRectRet->top = (int)rect.Top; oleRectRet->right = (int)rect.Right; oleRectRet->bottom = (int)rect.Bottom; return oleRectRet;
}
internal static unsafe void SetOleZoneHeight(OfficeFrameworkSiteProxy* proxy, int height) {
GetSiteCli((GcHandleSlot*)((byte*)proxy + 20)).SetOleZoneHeight(height);
}
internal static unsafe void UpdateFrame(OfficeFrameworkSiteProxy* proxy, int flag) {
// This call and the rest of the frame calls use the separate slot at offset 36, not the one at 20
// used by the in-place view calls above.
GetSiteCli((GcHandleSlot*)((byte*)proxy + 36)).Update(flag)
;
}
internal static unsafe void ShowPopupMenu(OfficeFrameworkSiteProxy* proxy, int id, int x, int y, int style, HMENU__* hMenu) {
GetSiteCli((GcHandleSlot*)((byte*)proxy + 36)).PopupMenu(id, x, y, style, new IntPtr(hMenu));
}
/// <summary>
/// The context-menu data pointer is passed through as a raw IntPtr, and a null pointer arrives as
/// IntPtr.Zero.
/// </summary>
internal static unsafe void ShowPopupMenu(OfficeFrameworkSiteProxy* proxy, int id, tagRECT rect, int style, HMENU__* hMenu, Talretec.IContextMenuData* tag) {
GetSiteCli((GcHandleSlot*)((byte*)proxy + 36)).PopupMenu(id, Util.ConvertCShapRect(rect), style, new IntPtr(hMenu), new IntPtr(tag));
}
internal static unsafe HWND__* GetCurrentFrameHandle(OfficeFrameworkSiteProxy* proxy) {
// Same null mapping as GetInPlaceViewHandle, here for the slot at offset 36.
IntPtr handle = GetSiteCli((GcHandleSlot*)((byte*)proxy + 36)).GetCurrentFrameHandle(); return handle == IntPtr.Zero ? null : (HWND__*)handle.ToPointer();
}
internal static unsafe int GetDefaultUnit(OfficeFrameworkSiteProxy* proxy) {
return GetSiteCli((GcHandleSlot*)((byte*)proxy + 36)).GetDefaultUnit();
}
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool SetDefaultUnit(OfficeFrameworkSiteProxy* proxy, int unit) {
return GetSiteCli((GcHandleSlot*)((byte*)proxy + 36)).SetDefaultUnit(unit);
}
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool IsWindowEnabled(OfficeFrameworkSiteProxy* proxy) {
return GetSiteCli((GcHandleSlot*)((byte*)proxy + 36)).IsWindowEnabled();
}
internal static unsafe void CollectGarbage(OfficeFrameworkSiteProxy* proxy) {
GetSiteCli((GcHandleSlot*)((byte*)proxy + 36)).GC();
}
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool RunAction(OfficeFrameworkSiteProxy* proxy, int actionId, ITalretecMarker* marker) {
// Actions go through the slot at offset 12. The marker pointer is wrapped in an IntPtr without
// being read.
return GetSiteCli((GcHandleSlot*)((byte*)proxy + 12)).Run(actionId, new IntPtr(marker));
}
internal static unsafe void HideModelessAll(OfficeFrameworkSiteProxy* proxy) {
// The modeless and editor calls use the slot at offset 8.
GetSiteCli((GcHandleSlot*)((byte*)proxy + 8)).HideModelessAll();
}
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool RunEqEditor(OfficeFrameworkSiteProxy* proxy, void* eqEngineSet, HWND__* hParent) {
// The native engine set is wrapped for the editor. Dispose is reached only when RunEqEditor
// returns normally; if the call throws, the wrapper is left to finalization.
CEqDataSet dataSet = new CEqDataSet(eqEngineSet);
bool result = GetSiteCli((GcHandleSlot*)((byte*)proxy + 8)).RunEqEditor(dataSet, (IntPtr)hParent);
dataSet.Dispose();
return result;
}
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool RunMathEditor(OfficeFrameworkSiteProxy* proxy, void* engineSet, HWND__* hParent) {
// Same lifetime as in RunEqEditor: the wrapper is disposed after a normal return only.
CMathDataSet dataSet = new CMathDataSet(engineSet);
bool result = GetSiteCli((GcHandleSlot*)((byte*)proxy + 8)).RunMathEditor(dataSet, (IntPtr)hParent);
dataSet.Dispose();
return result;
}
internal static unsafe void DeleteRecentFile(OfficeFrameworkSiteProxy* proxy, int index) {
GetSiteCli((GcHandleSlot*)((byte*)proxy + 36)) .DelRecentFileList(index);
}
internal static unsafe int GetRecentCount(OfficeFrameworkSiteProxy* proxy) {
return GetSiteCli((GcHandleSlot*)((byte*)proxy + 36)) .GetRecentCount();
}
/// <summary>
/// The source handle is not shared; a new handle to the same target is allocated, so slot and
/// source must each be freed on their own. Whatever slot held before is overwritten and not freed.
/// </summary>
internal static unsafe GcHandleSlot* AssignGcHandle(GcHandleSlot* slot, GcHandleSlot* source) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)source);
IntPtr _tmp1 = (IntPtr)GCHandle.Alloc(_tmp0.Target);
*(void**)slot = _tmp1.ToPointer();
return slot;
}
[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe void FreeGcHandle(GcHandleSlot* slot) {
// The slot is nulled after Free, so a later Get on it fails when converting a zero handle instead
// of using a released one.
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
_tmp0.Free();
*(void**)slot = null;
}
[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe GcHandleSlot* SetGcHandleTarget(GcHandleSlot* slot, IOfficeFrameworkSiteCli target) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
// Only the target changes; the slot must already hold an allocated handle from an Alloc or Assign
// helper.
_tmp0.Target = target;
return slot;
}
[SecuritySafeCritical]
internal static unsafe IOfficeFrameworkSiteCli GetSiteCli(GcHandleSlot* slot) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
// A target of another type throws InvalidCastException. A null target, as left by the Alloc
// helpers, returns null, and the caller's call then throws NullReferenceException.
return (IOfficeFrameworkSiteCli)_tmp0.Target;
}
internal static unsafe void DestroyCursorHandle(HICON__* cursor) {
// A null cursor is skipped, so callers may pass an unset handle.
if (cursor != null) DestroyCursor(cursor);
}
internal static unsafe int GetPrinterSelection(PrinterListHelperSiteProxy* proxy) {
// Printer-list calls all use the single slot at offset 4.
return GetPrinterSiteCli((PrinterListSlot*)((byte*)proxy + 4)).GetCurSel();
}
internal static unsafe void SetPrinterSelection(PrinterListHelperSiteProxy* proxy, int index) {
GetPrinterSiteCli((PrinterListSlot*)((byte*)proxy + 4)).SetCurSel(index);
}
internal static unsafe void InsertPrinterItem(PrinterListHelperSiteProxy* proxy, int index, ushort* text, int imageType) {
// A null text skips the insert entirely. Otherwise the string is scanned to its terminator, and
// the byte distance, masked to even, picks the empty or the converted string. For example, "AB"
// advances two chars, or 4 bytes, and gets converted. The string is passed by ref, and any value
// the callee writes back is dropped.
string _tmp0 = null; if(text != null){ _tmp0 = string.Empty; ushort* _ptr = text; while(*_ptr != 0){ _ptr += 1; } if((((byte*)_ptr - (byte*)text)&~1) != 0) _tmp0 = MarshalUtil.ToNetString(text); GetPrinterSiteCli((PrinterListSlot*)((byte*)proxy + 4)) .InsertItem(index, ref _tmp0, (PrinterImage)imageType); }
}
internal static unsafe void DeleteAllPrinterItems(PrinterListHelperSiteProxy* proxy) {
GetPrinterSiteCli((PrinterListSlot*)((byte*)proxy + 4)).DeleteAllItems();
}
internal static unsafe void DeletePrinterItem(PrinterListHelperSiteProxy* proxy, int index) {
GetPrinterSiteCli((PrinterListSlot*)((byte*)proxy + 4)).DeleteItem(index);
}
internal static unsafe int GetPrinterItemCount(PrinterListHelperSiteProxy* proxy) {
return GetPrinterSiteCli((PrinterListSlot*)((byte*)proxy + 4)).GetItemCount();
}
internal static unsafe void UpdatePrinterState(PrinterListHelperSiteProxy* proxy) {
GetPrinterSiteCli((PrinterListSlot*)((byte*)proxy + 4)).UpdateState();
}
internal static unsafe void SerializePrinterSequence(PrinterListHelperSiteProxy* proxy, [MarshalAs(UnmanagedType.U1)] bool serialize) {
GetPrinterSiteCli((PrinterListSlot*)((byte*)proxy + 4)).SerializePrinterSequence(serialize);
}
internal static unsafe void SerializeVirtualPrinter(PrinterListHelperSiteProxy* proxy, [MarshalAs(UnmanagedType.U1)] bool serialize) {
GetPrinterSiteCli((PrinterListSlot*)((byte*)proxy + 4)).SerializeVirtualPrinter(serialize);
}
internal static unsafe int CheckVirtualPrinterAtInstall(PrinterListHelperSiteProxy* proxy) {
return GetPrinterSiteCli((PrinterListSlot*)((byte*)proxy + 4)).CheckVirtualPrinterAtInstall();
}
internal static unsafe void InsertVirtualPrinterAtInstall(PrinterListHelperSiteProxy* proxy) {
GetPrinterSiteCli((PrinterListSlot*)((byte*)proxy + 4)).InsertVirtualPrinterAtInstall();
}
internal static unsafe void ErrorCheckNoPrinterName(PrinterListHelperSiteProxy* proxy) {
GetPrinterSiteCli((PrinterListSlot*)((byte*)proxy + 4)).ErrorCheckOfNoPrinterName();
}
/// <summary>
/// Same copy rule as AssignGcHandle: a new handle is allocated to the source's target, and the
/// slot's old value is overwritten.
/// </summary>
internal static unsafe PrinterListSlot* AssignPrinterSlot(PrinterListSlot* slot, PrinterListSlot* source) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)source);
IntPtr _tmp1 = (IntPtr)GCHandle.Alloc(_tmp0.Target);
*(void**)slot = _tmp1.ToPointer();
return slot;
}
[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe void FreePrinterSlot(PrinterListSlot* slot) {
// Nulling after Free makes later Get calls on this slot fail at handle conversion.
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
_tmp0.Free();
*(void**)slot = null;
}
[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe PrinterListSlot* SetPrinterSiteTarget(PrinterListSlot* slot, IPrinterListHelperSiteProxy target) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
_tmp0.Target = target;
return slot;
}
[SecuritySafeCritical]
internal static unsafe IPrinterListHelperSiteProxy GetPrinterSiteCli(PrinterListSlot* slot) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
return (IPrinterListHelperSiteProxy)_tmp0.Target;
}
internal static unsafe void SetSeparatorId(SeparatorAutomationSiteProxy* proxy, ushort* id) {
// A null id leaves Id unchanged, a zero-length id sets string.Empty, and any other id is
// converted. The site is read from the slot at offset 4 for the assignment.
if(id != null){ ushort* _ptr = id; while(*_ptr != 0){ _ptr += 1; } if((((byte*)_ptr - (byte*)id)&~1) == 0) GetSeparatorSiteFromSlot((SeparatorSlot*)((byte*)proxy + 4)).Id = string.Empty; else GetSeparatorSiteFromSlot((SeparatorSlot*)((byte*)proxy + 4)).Id = MarshalUtil.ToNetString(id); }
}
internal static unsafe void SetSeparatorText(SeparatorAutomationSiteProxy* proxy, ushort* pszname) {
// Same null, empty and converted cases as SetSeparatorId, applied to Text.
if(pszname != null){ ushort* _ptr = pszname; while(*_ptr != 0){ _ptr += 1; } if((((byte*)_ptr - (byte*)pszname)&~1) == 0) GetSeparatorSiteFromSlot((SeparatorSlot*)((byte*)proxy + 4)).Text = string.Empty; else GetSeparatorSiteFromSlot((SeparatorSlot*)((byte*)proxy + 4)).Text = MarshalUtil.ToNetString(pszname); }
}
internal static unsafe void SetSeparatorMnemonic(SeparatorAutomationSiteProxy* proxy, ushort* pszMnemonic) {
// Same three cases, applied to Mnemonic.
if(pszMnemonic != null){ ushort* _ptr = pszMnemonic; while(*_ptr != 0){ _ptr += 1; } if((((byte*)_ptr - (byte*)pszMnemonic)&~1) == 0) GetSeparatorSiteFromSlot((SeparatorSlot*)((byte*)proxy + 4)).Mnemonic = string.Empty; else GetSeparatorSiteFromSlot((SeparatorSlot*)((byte*)proxy + 4)).Mnemonic = MarshalUtil.ToNetString(pszMnemonic); }
}
internal static unsafe int GetSeparatorStyle(SeparatorAutomationSiteProxy* proxy) {
return GetSeparatorSiteFromSlot((SeparatorSlot*)((byte*)proxy + 4)).GetStyle();
}
internal static unsafe void ModifySeparatorStyle(SeparatorAutomationSiteProxy* proxy, int remove, int add) {
GetSeparatorSiteFromSlot((SeparatorSlot*)((byte*)proxy + 4)).ModifyStyle(remove, add);
}
/// <summary>
/// Reads through GetSeparatorSite, whose body matches GetSeparatorSiteFromSlot, so either gives the
/// same object for a slot.
/// </summary>
internal static unsafe ISeparatorAutomationSiteCli GetSeparatorSiteCli(SeparatorAutomationSiteProxy* proxy) {
return GetSeparatorSite((SeparatorSlot*)((byte*)proxy + 4));
}
[SecuritySafeCritical]
[DebuggerStepThrough]
internal static unsafe SeparatorSlot* AllocSeparatorSlot(SeparatorSlot* slot) {
// The handle starts with a null target. SetSeparatorSiteTarget must run before any forwarding
// call, or the interface calls get null.
IntPtr _tmp0 = (IntPtr)GCHandle.Alloc(null);
*(void**)slot = _tmp0.ToPointer();
return slot;
}
[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe SeparatorSlot* SetSeparatorSiteTarget(SeparatorSlot* slot, ISeparatorAutomationSiteCli target) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
_tmp0.Target = target;
return slot;
}
[SecuritySafeCritical]
internal static unsafe ISeparatorAutomationSiteCli GetSeparatorSite(SeparatorSlot* slot) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
return (ISeparatorAutomationSiteCli)_tmp0.Target;
}
[SecuritySafeCritical]
internal static unsafe ISeparatorAutomationSiteCli GetSeparatorSiteFromSlot(SeparatorSlot* slot) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
return (ISeparatorAutomationSiteCli)_tmp0.Target;
}
internal static unsafe SpecialButton_t GetSpecialButtonType(TalretecFrameAutomation.ISeparatorAutomationSite* site) {
// The site argument is not read; every separator reports the Separator type.
return SpecialButton_t.Separator;
}
internal static unsafe ShapeSlot* AssignShapeSlot(ShapeSlot* slot, ShapeSlot* source) {
// The copy allocates a new handle, so freeing one shape slot leaves the other valid.
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)source);
IntPtr _tmp1 = (IntPtr)GCHandle.Alloc(_tmp0.Target);
*(void**)slot = _tmp1.ToPointer();
return slot;
}
[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe void FreeShapeSlot(ShapeSlot* slot) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
_tmp0.Free();
*(void**)slot = null;
}
[SecuritySafeCritical]
internal static unsafe IShapeEngineResSiteCli GetShapeSiteCli(ShapeSlot* slot) {
// Throws InvalidCastException if the slot's target is not a shape site.
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
return (IShapeEngineResSiteCli)_tmp0.Target;
}
internal static unsafe ResSlot* AssignResSlot(ResSlot* slot, ResSlot* source) {
// Same independent-copy rule for resource slots; each copy needs its own FreeResSlot.
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)source);
IntPtr _tmp1 = (IntPtr)GCHandle.Alloc(_tmp0.Target);
*(void**)slot = _tmp1.ToPointer();
return slot;
}
[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe void FreeResSlot(ResSlot* slot) {
// Freed and nulled in that order, so the slot never holds a released handle value.
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
_tmp0.Free();
*(void**)slot = null;
}
internal static unsafe TableSlot* AssignTableSlot(TableSlot* slot, TableSlot* source) {
// Table slots follow the same copy rule; the old slot value is overwritten without a free.
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)source);
IntPtr _tmp1 = (IntPtr)GCHandle.Alloc(_tmp0.Target);
*(void**)slot = _tmp1.ToPointer();
return slot;
}
[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe void FreeTableSlot(TableSlot* slot) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
_tmp0.Free();
*(void**)slot = null;
}
[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe TableSlot* SetTableSiteTarget(TableSlot* slot, ITableResSiteCli target) {
// Needs a slot that already holds a handle, from AssignTableSlot or an equivalent allocation.
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
_tmp0.Target = target;
return slot;
}
[SecuritySafeCritical]
internal static unsafe ITableResSiteCli GetTableSiteCli(TableSlot* slot) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
return (ITableResSiteCli)_tmp0.Target;
}
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool RemoveToolBarItemAt(ToolBarAutomationSiteProxy* proxy, int index) {
// Passes the index through unchanged; the bool is whatever the site's RemoveAt reports.
return GetToolBarSiteCli((ToolBarSlot*)((byte*)proxy + 4)).RemoveAt(index);
}
[SecuritySafeCritical]
[DebuggerStepThrough]
internal static unsafe ToolBarSlot* AllocToolBarSlot(ToolBarSlot* slot) {
// Like AllocSeparatorSlot, this leaves a null target that must be set before the toolbar slot is
// used.
IntPtr _tmp0 = (IntPtr)GCHandle.Alloc(null);
*(void**)slot = _tmp0.ToPointer();
return slot;
}
#pragma warning restore 1591
}
