/*
 * Checks that PathUtil.GetTemp returns the full temp path ending in exactly one separator.
 */
using System.IO;
using Xunit;

namespace BrineVo.Tests {
	public class PathUtilTests {
		[Fact]
		public void GetTempEndsInOneSeparator() {
			string sep = Path.DirectorySeparatorChar.ToString();
			Assert.Equal(Path.GetFullPath(Path.GetTempPath()).TrimEnd(Path.DirectorySeparatorChar) + sep, PathUtil.GetTemp());
		}
	}
}
