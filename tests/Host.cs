/*
 * Provides the test doubles. Host allocates a 64-byte block and writes a GCHandle to a site at a
 * given offset, so a test can cast the block to a proxy pointer and call a thunk; Dispose frees
 * the handle and then the block. The site classes record what the thunks pass them, or return
 * values the test sets, and do nothing in their other members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

namespace BrineVo.Tests {
	/// <summary>
	/// Plays the native host: a proxy block with a GCHandle to a site at the offset a thunk reads.
	/// </summary>
	sealed class Host : IDisposable {
		/// <summary>
		/// 64 bytes covers the largest offset the tests use, 36, plus one pointer; bytes other than
		/// the handle are not initialised.
		/// </summary>
		public readonly IntPtr Block = Marshal.AllocHGlobal(64);
		readonly GCHandle handle;

		public Host(int offset, object site) {
			handle = GCHandle.Alloc(site);
			Marshal.WriteIntPtr(Block, offset, GCHandle.ToIntPtr(handle));
		}

		public void Dispose() {
			handle.Free();
			Marshal.FreeHGlobal(Block);
		}
	}

	class FrameSite : IOfficeFrameworkSiteCli {
		public IntPtr ViewHandle;
		public Size MinSize;
		public Rect FrameRect;
		public bool Answer;
		/// <summary>
		/// Each recorded call overwrites this array, so a test sees only the latest arguments.
		/// </summary>
		public object[] Received;
		public CEqDataSet EqDataSet;
		/// <summary>
		/// Copied during RunEqEditor because the test expects EqDataSet.EngineSet to be zero once
		/// the call has returned.
		/// </summary>
		public IntPtr EngineSetDuringCall;

		public IntPtr GetInPlaceViewHandle() => ViewHandle;
		public Size GetInPlaceViewMinSize() => MinSize;
		public Rect GetOleFrameRect() => FrameRect;
		public void PopupMenu(int id, int x, int y, int style, IntPtr? hMenu) => Received = new object[] { id, x, y, style, hMenu };
		public void PopupMenu(int id, Rect rect, int style, IntPtr? hMenu, IntPtr? tag) => Received = new object[] { id, rect, style, hMenu, tag };
		public bool Run(int actionId, IntPtr? marker) { Received = new object[] { actionId, marker }; return Answer; }
		public bool RunEqEditor(CEqDataSet eqEngineSet, IntPtr hParent) {
			EqDataSet = eqEngineSet;
			EngineSetDuringCall = eqEngineSet.EngineSet;
			Received = new object[] { hParent };
			return Answer;
		}

		public void ActiveOleInPlaceOK(bool activeOK) { }
		public void InitializingOleInPlace(bool initializing) { }
		public bool IsOleInPlaceServerMode() => false;
		public int GetOleInPlaceToolbarHeight() => 0;
		public void EnableOleInPlaceDialog(bool enable) { }
		public void StartOleFrameMode(bool inPlace) { }
		public bool IsOleFrameMode() => false;
		public void EndOleFrameMode() { }
		public void SetOleZoneHeight(int height) { }
		public void Update(int flag) { }
		public IntPtr GetCurrentFrameHandle() => IntPtr.Zero;
		public int GetDefaultUnit() => 0;
		public bool SetDefaultUnit(int unit) => false;
		public bool IsWindowEnabled() => false;
		public void GC() { }
		public void HideModelessAll() { }
		public bool RunMathEditor(CMathDataSet engineSet, IntPtr hParent) => false;
		public void DelRecentFileList(int index) { }
		public int GetRecentCount() => 0;
	}

	/// <summary>
	/// Only InsertItem and GetItemCount act on the list; the other members do nothing, and
	/// GetCurSel always reports -1.
	/// </summary>
	class PrinterSite : IPrinterListHelperSiteProxy {
		public readonly List<string> Items = new List<string>();

		public void InsertItem(int index, ref string text, PrinterImage imageType) => Items.Insert(index, text);
		public int GetItemCount() => Items.Count;

		public int GetCurSel() => -1;
		public void SetCurSel(int index) { }
		public void DeleteAllItems() { }
		public void DeleteItem(int index) { }
		public void UpdateState() { }
		public void SerializePrinterSequence(bool serialize) { }
		public void SerializeVirtualPrinter(bool serialize) { }
		public int CheckVirtualPrinterAtInstall() => 0;
		public void InsertVirtualPrinterAtInstall() { }
		public void ErrorCheckOfNoPrinterName() { }
	}

	class SeparatorSite : ISeparatorAutomationSiteCli {
		public string Id { get; set; }
		public string Text { get; set; }
		public string Mnemonic { get; set; }
		public int GetStyle() => 0;
		public void ModifyStyle(int remove, int add) { }
	}

	class ToolBarSite : IToolBarAutomationSiteCli {
		/// <summary>
		/// Stays -1 until RemoveAt runs, so a test can tell whether the thunk reached the site.
		/// </summary>
		public int Removed = -1;
		public bool RemoveAt(int index) { Removed = index; return true; }
	}
}
