/*
 * Calls each proxy once with numbers from the command line and prints the results. It then acts as
 * the native host of a printer list: it builds a proxy block holding a GCHandle to a PrinterList,
 * fills the list through Module1's thunks, selects the last item and prints the count and the
 * selection. The first three arguments must parse as numbers, or int.Parse and uint.Parse throw.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BrineVo;

namespace BrineVo.Example {
	/// <summary>
	/// Plays the host: calls the proxies, then hands a printer-list site to Module1's thunks.
	/// Arguments: actionId programType addonModuleType printerName...
	/// </summary>
	static class Program {
		static unsafe void Main(string[] args) {
			Console.WriteLine("DoAction: " + AddonActionManagerProxy.DoAction(int.Parse(args[0])));
			Console.WriteLine("GetHimLang: 0x" + ImmUtil.GetHimLang().ToString("X4"));
			string regPath = AddonManagerUtilProxy.GetRegPathFromDestProgram(uint.Parse(args[1]), uint.Parse(args[2]));
			Console.WriteLine("GetRegPathFromDestProgram: " + (regPath ?? "null (no registry path)"));
			Console.WriteLine("GetTemp: " + PathUtil.GetTemp());

			PrinterList site = new PrinterList();
			// The block is four leading bytes plus one pointer, and the handle goes at offset 4,
			// where the printer thunks read it; the first four bytes are left as AllocHGlobal
			// returns them.
			IntPtr block = Marshal.AllocHGlobal(4 + IntPtr.Size);
			Marshal.WriteIntPtr(block, 4, GCHandle.ToIntPtr(GCHandle.Alloc(site)));
			PrinterListHelperSiteProxy* proxy = (PrinterListHelperSiteProxy*)block;
			for (int i = 3; i < args.Length; i++) {
				fixed (char* text = args[i]) {
					// Pinning keeps the string's UTF-16 characters, followed by a NUL, at a fixed
					// address during the call; inserting at i - 3 appends, so arguments 3, 4 and 5
					// become items 0, 1 and 2.
					Module1.InsertPrinterItem(proxy, i - 3, (ushort*)text, 0);
				}
			}
			Module1.SetPrinterSelection(proxy, Module1.GetPrinterItemCount(proxy) - 1);
			int selection = Module1.GetPrinterSelection(proxy);
			Console.WriteLine("GetPrinterItemCount: " + Module1.GetPrinterItemCount(proxy));
			Console.WriteLine("GetPrinterSelection: " + selection + " (" + site.Items[selection] + ")");
			// The slot at offset 4 lives inside the block, so it goes to FreePrinterSlot before
			// the block is freed.
			Module1.FreePrinterSlot((PrinterListSlot*)((byte*)block + 4));
			Marshal.FreeHGlobal(block);
		}
	}

	/// <summary>
	/// A list-backed printer-list site, as the host's printer combo box would be.
	/// </summary>
	class PrinterList : IPrinterListHelperSiteProxy {
		public readonly List<string> Items = new List<string>();
		/// <summary>
		/// Starts at -1, meaning no item is selected, until SetCurSel is called.
		/// </summary>
		int selection = -1;

		public int GetCurSel() => selection;
		public void SetCurSel(int index) => selection = index;
		public void InsertItem(int index, ref string text, PrinterImage imageType) => Items.Insert(index, text);
		public void DeleteAllItems() => Items.Clear();
		public void DeleteItem(int index) => Items.RemoveAt(index);
		public int GetItemCount() => Items.Count;
		public void UpdateState() { }
		public void SerializePrinterSequence(bool serialize) { }
		public void SerializeVirtualPrinter(bool serialize) { }
		public int CheckVirtualPrinterAtInstall() => 0;
		public void InsertVirtualPrinterAtInstall() { }
		public void ErrorCheckOfNoPrinterName() { }
	}
}
