using System.IO;

namespace BrineVo {
	public partial class PathUtil {
		/// <summary>
		/// Expands the ${Temp} token to the temp folder and returns the absolute path, with
		/// backslashes turned into the platform's separator.
		/// </summary>
		public static string PathToAbsolute(string path) {
			return Path.GetFullPath(path.Replace("${Temp}", Path.GetTempPath()).Replace('\\', Path.DirectorySeparatorChar));
		}
	}
}
