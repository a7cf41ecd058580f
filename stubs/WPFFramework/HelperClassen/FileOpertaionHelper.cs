// Stand-in for WPFFramework.HelperClassen.FileOpertaionHelper: file operations on the order and inspiration folders.
using System.IO;

namespace WPFFramework.HelperClassen
{
    public class FileOpertaionHelper
    {
        /// <summary>Copies the file, overwriting the target; nothing when the source is missing or is the target.</summary>
        public void CopyTheFile(string source, string target)
        {
            if (File.Exists(source) && !string.Equals(Path.GetFullPath(source), Path.GetFullPath(target), System.StringComparison.OrdinalIgnoreCase))
                File.Copy(source, target, true);
        }
    }
}
