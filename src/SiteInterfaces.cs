using System;
using System.Windows;

// The managed sites that the front end hands in through the GCHandle slots of the native proxies.

public interface IOfficeFrameworkSiteCli {
	IntPtr GetInPlaceViewHandle();
	Size GetInPlaceViewMinSize();
	void ActiveOleInPlaceOK(bool activeOK);
	void InitializingOleInPlace(bool initializing);
	bool IsOleInPlaceServerMode();
	int GetOleInPlaceToolbarHeight();
	void EnableOleInPlaceDialog(bool enable);
	void StartOleFrameMode(bool inPlace);
	bool IsOleFrameMode();
	void EndOleFrameMode();
	Rect GetOleFrameRect();
	void SetOleZoneHeight(int height);
	void Update(int flag);
	void PopupMenu(int id, int x, int y, int style, IntPtr? hMenu);
	void PopupMenu(int id, Rect rect, int style, IntPtr? hMenu, IntPtr? tag);
	IntPtr GetCurrentFrameHandle();
	int GetDefaultUnit();
	bool SetDefaultUnit(int unit);
	bool IsWindowEnabled();
	void GC();
	bool Run(int actionId, IntPtr? marker);
	void HideModelessAll();
	bool RunEqEditor(CEqDataSet eqEngineSet, IntPtr hParent);
	bool RunMathEditor(CMathDataSet engineSet, IntPtr hParent);
	void DelRecentFileList(int index);
	int GetRecentCount();
}

public enum PrinterImage {
}

public interface IPrinterListHelperSiteProxy {
	int GetCurSel();
	void SetCurSel(int index);
	void InsertItem(int index, ref string text, PrinterImage imageType);
	void DeleteAllItems();
	void DeleteItem(int index);
	int GetItemCount();
	void UpdateState();
	void SerializePrinterSequence(bool serialize);
	void SerializeVirtualPrinter(bool serialize);
	int CheckVirtualPrinterAtInstall();
	void InsertVirtualPrinterAtInstall();
	void ErrorCheckOfNoPrinterName();
}

public interface ISeparatorAutomationSiteCli {
	string Id { get; set; }
	string Text { get; set; }
	string Mnemonic { get; set; }
	int GetStyle();
	void ModifyStyle(int remove, int add);
}

public interface IToolBarAutomationSiteCli {
	bool RemoveAt(int index);
}

public interface IShapeEngineResSiteCli {
}

public interface ITableResSiteCli {
}

/// <summary>
/// Holds the native equation engine set for one editor call, until it is disposed.
/// </summary>
public unsafe class CEqDataSet : IDisposable {
	public CEqDataSet(void* eqEngineSet) { EngineSet = (IntPtr)eqEngineSet; }
	public IntPtr EngineSet { get; private set; }
	public void Dispose() { EngineSet = IntPtr.Zero; }
}

/// <summary>
/// Holds the native math engine set for one editor call, until it is disposed.
/// </summary>
public unsafe class CMathDataSet : IDisposable {
	public CMathDataSet(void* engineSet) { EngineSet = (IntPtr)engineSet; }
	public IntPtr EngineSet { get; private set; }
	public void Dispose() { EngineSet = IntPtr.Zero; }
}
