/*
 * Checks the proxies' results: which action ids succeed, the language id picked from LANG, that a
 * zero window gives no screenshot, and the registry path built from two numbers or null.
 */
using System;
using Xunit;

namespace BrineVo.Tests {
	public class ProxyTests {
		[Fact]
		public void DoActionRunsNonzeroActionIds() {
			Assert.True(AddonActionManagerProxy.DoAction(7));
			Assert.False(AddonActionManagerProxy.DoAction(0));
		}

		[Fact]
		public void GetHimLangFollowsLang() {
			string lang = Environment.GetEnvironmentVariable("LANG");
			try {
				// LANG is set for the whole process, so the finally block puts back the earlier
				// value, even when it was null.
				Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
				Assert.Equal(0x0412, ImmUtil.GetHimLang());
				Environment.SetEnvironmentVariable("LANG", "C.UTF-8");
				Assert.Equal(0x0409, ImmUtil.GetHimLang());
			}
			finally {
				Environment.SetEnvironmentVariable("LANG", lang);
			}
		}

		[Fact]
		public void ScreenShotNeedsAWindow() {
			Assert.Equal(IntPtr.Zero, ScreenShotUtil.CreateWindowScreenShot(IntPtr.Zero));
			Assert.NotEqual(IntPtr.Zero, ScreenShotUtil.CreateWindowScreenShot(new IntPtr(0x100)));
		}

		[Fact]
		public void RegPathHoldsBothNumbersOrIsNull() {
			Assert.Equal(@"Software\Addons\Program1\Module2", AddonManagerUtilProxy.GetRegPathFromDestProgram(1, 2));
			Assert.Null(AddonManagerUtilProxy.GetRegPathFromDestProgram(0, 2));
		}
	}
}
