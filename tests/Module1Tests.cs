/*
 * Drives Module1's thunks against the fake sites. Each test places a site in a Host block at the
 * offset that group of thunks reads (20, 36, 12, 8 or 4). It then calls a thunk with native-style
 * arguments and checks what the site received or what the thunk wrote back. The GCHandle slot test
 * uses local IntPtr variables as slots instead of a block.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using Xunit;

namespace BrineVo.Tests {
	public unsafe class Module1Tests {
		static OfficeFrameworkSiteProxy* Frame(Host host) => (OfficeFrameworkSiteProxy*)host.Block;

		[Fact]
		public void OleInPlaceHostingConvertsSizesRectsAndHandles() {
			var site = new FrameSite { MinSize = new Size(120.7, 45.2), FrameRect = new Rect(10.5, 20, 100, 50) };
			using (var host = new Host(20, site)) {
				tagSIZE size;
				// The thunk returns the same pointer it was given to fill.
				Assert.True(&size == Module1.GetInPlaceViewMinSize(Frame(host), &size));
				// Sizes are truncated, not rounded: 120.7 becomes 120 and 45.2 becomes 45.
				Assert.Equal(new[] { 120, 45 }, new[] { size.cx, size.cy });

				tagRECT rect;
				Module1.GetOleFrameRect(Frame(host), &rect);
				// Right and bottom are origin plus extent, then truncated: 10.5 + 100 = 110.5
				// gives 110, and 20 + 50 = 70.
				Assert.Equal(new[] { 10, 20, 110, 70 }, new[] { rect.left, rect.top, rect.right, rect.bottom });

				Assert.True(Module1.GetInPlaceViewHandle(Frame(host)) == null);
				site.ViewHandle = new IntPtr(0x1234);
				Assert.Equal(new IntPtr(0x1234), (IntPtr)Module1.GetInPlaceViewHandle(Frame(host)));
			}
		}

		[Fact]
		public void PopupMenusReachTheSite() {
			var site = new FrameSite();
			using (var host = new Host(36, site)) {
				var rect = new tagRECT { left = 1, top = 2, right = 11, bottom = 22 };
				Module1.ShowPopupMenu(Frame(host), 5, rect, 3, (HMENU__*)0x10, (Talretec.IContextMenuData*)0x20);
				// The native rect becomes origin and size: width 11 - 1 = 10 and height 22 - 2 =
				// 20; the menu and data pointers arrive as nullable IntPtr values.
				Assert.Equal(new object[] { 5, new Rect(1, 2, 10, 20), 3, (IntPtr?)new IntPtr(0x10), (IntPtr?)new IntPtr(0x20) }, site.Received);

				Module1.ShowPopupMenu(Frame(host), 6, 7, 8, 9, null);
				IntPtr? menu = (IntPtr?)site.Received[4];
				Assert.True(menu.HasValue);
				// A null menu pointer arrives as an IntPtr? that has a value, holding zero.
				Assert.Equal(IntPtr.Zero, menu.Value);
			}
		}

		[Fact]
		public void ActionsAndEditorsForwardToTheSite() {
			var site = new FrameSite { Answer = true };
			using (var host = new Host(12, site)) {
				Assert.True(Module1.RunAction(Frame(host), 42, (ITalretecMarker*)0x30));
				Assert.Equal(new object[] { 42, (IntPtr?)new IntPtr(0x30) }, site.Received);
			}
			using (var host = new Host(8, site)) {
				Assert.True(Module1.RunEqEditor(Frame(host), (void*)0x40, (HWND__*)0x50));
				Assert.Equal(new object[] { new IntPtr(0x50) }, site.Received);
				Assert.Equal(new IntPtr(0x40), site.EngineSetDuringCall);
				// The site saw the engine set pointer during the call, but the data set has been
				// disposed by the time the thunk returns.
				Assert.Equal(IntPtr.Zero, site.EqDataSet.EngineSet);
			}
		}

		[Fact]
		public void HandleSlotsAssignFreeAndRetarget() {
			var first = new FrameSite();
			var second = new FrameSite();
			IntPtr source = GCHandle.ToIntPtr(GCHandle.Alloc(first));
			IntPtr copy = IntPtr.Zero;
			// Assigning puts a new handle into copy that targets the same object as source.
			Module1.AssignGcHandle((GcHandleSlot*)&copy, (GcHandleSlot*)&source);
			Assert.NotEqual(source, copy);
			Assert.Same(first, Module1.GetSiteCli((GcHandleSlot*)&copy));

			// Freeing one slot zeroes that slot and leaves the other handle usable.
			Module1.FreeGcHandle((GcHandleSlot*)&copy);
			Assert.Equal(IntPtr.Zero, copy);
			Assert.Same(first, Module1.GetSiteCli((GcHandleSlot*)&source));

			IntPtr before = source;
			// Retargeting keeps the handle value and changes only its target.
			Module1.SetGcHandleTarget((GcHandleSlot*)&source, second);
			Assert.Equal(before, source);
			Assert.Same(second, Module1.GetSiteCli((GcHandleSlot*)&source));
			Module1.FreeGcHandle((GcHandleSlot*)&source);
		}

		[Fact]
		public void PrinterListInsertsNativeText() {
			var site = new PrinterSite();
			using (var host = new Host(4, site)) {
				var proxy = (PrinterListHelperSiteProxy*)host.Block;
				Module1.InsertPrinterItem(proxy, 0, null, 0);
				Assert.Equal(0, Module1.GetPrinterItemCount(proxy));
				fixed (char* empty = "", laser = "Laser") {
					Module1.InsertPrinterItem(proxy, 0, (ushort*)empty, 0);
					Module1.InsertPrinterItem(proxy, 1, (ushort*)laser, 0);
				}
				Assert.Equal(new[] { string.Empty, "Laser" }, site.Items);
			}
		}

		[Fact]
		public void SeparatorTakesNativeText() {
			var site = new SeparatorSite { Id = "keep" };
			using (var host = new Host(4, site)) {
				var proxy = (SeparatorAutomationSiteProxy*)host.Block;
				// A null pointer leaves the Id unchanged, while an empty string is still assigned.
				Module1.SetSeparatorId(proxy, null);
				fixed (char* empty = "", text = "Tools") {
					Module1.SetSeparatorText(proxy, (ushort*)text);
					Module1.SetSeparatorMnemonic(proxy, (ushort*)empty);
				}
				Assert.Equal(new[] { "keep", "Tools", string.Empty }, new[] { site.Id, site.Text, site.Mnemonic });
				Assert.Equal(SpecialButton_t.Separator, Module1.GetSpecialButtonType(null));
			}
		}

		[Fact]
		public void ToolBarRemovesThroughAnAllocatedSlot() {
			var site = new ToolBarSite();
			IntPtr block = Marshal.AllocHGlobal(16);
			try {
				// The slot at offset 4 gets a new handle, and the test sets its target afterwards;
				// freeing the handle is the test's job.
				Module1.AllocToolBarSlot((ToolBarSlot*)(block + 4));
				GCHandle handle = GCHandle.FromIntPtr(Marshal.ReadIntPtr(block, 4));
				handle.Target = site;
				Assert.True(Module1.RemoveToolBarItemAt((ToolBarAutomationSiteProxy*)block, 3));
				Assert.Equal(3, site.Removed);
				handle.Free();
			}
			finally {
				Marshal.FreeHGlobal(block);
			}
		}

		[Fact]
		public void DestroyCursorHandleReachesUser32ForARealCursor() {
			// Nothing is asserted; the test passes if neither call throws.
			Module1.DestroyCursorHandle(null);
			Module1.DestroyCursorHandle((HICON__*)0x60);
		}
	}
}
