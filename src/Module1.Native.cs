/*
 * Declares user32's DestroyCursor and recovers the managed toolbar site from the GCHandle stored
 * in a slot's first pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

unsafe partial class Module1 {
[DllImport("user32.dll")]
internal static extern bool DestroyCursor(HICON__* hCursor);
[SecuritySafeCritical]
internal static unsafe IToolBarAutomationSiteCli GetToolBarSiteCli(ToolBarSlot* slot) {
GCHandle _tmp0 = (GCHandle)new IntPtr(*(void**)slot);
return (IToolBarAutomationSiteCli)_tmp0.Target;
}
}
