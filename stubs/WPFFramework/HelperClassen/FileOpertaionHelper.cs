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

        /// <summary>Deletes the folder with all its content; nothing when it is missing.</summary>
        public void ClearFolder(string path)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }

        /// <summary>Copies the folder <paramref name="source"/> with its subfolders to <paramref name="target"/>, overwriting files there.</summary>
        public void CopyDir(string target, string source)
        {
            if (!Directory.Exists(source))
                return;
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(source))
                CopyDir(Path.Combine(target, Path.GetFileName(dir)), dir);
        }

        /// <summary>Copies an order folder into an inspiration folder.</summary>
        public void CopyInspirationDir(string target, string source)
        {
            CopyDir(target, source);
        }

        /// <summary>Renames the files of the folder whose names begin with <paramref name="oldName"/> to begin with <paramref name="newName"/>; the picture file keeps its name.</summary>
        public void RenameInspirationFiles(string path, string oldName, string newName, string picturePath)
        {
            if (!Directory.Exists(path) || string.IsNullOrEmpty(oldName) || oldName == newName)
                return;
            string picture = string.IsNullOrEmpty(picturePath) ? null : Path.GetFileName(picturePath);
            foreach (string file in Directory.GetFiles(path))
            {
                string name = Path.GetFileName(file);
                if (name.StartsWith(oldName, System.StringComparison.OrdinalIgnoreCase) && !string.Equals(name, picture, System.StringComparison.OrdinalIgnoreCase))
                {
                    string renamed = Path.Combine(path, newName + name.Substring(oldName.Length));
                    if (!File.Exists(renamed))
                        File.Move(file, renamed);
                }
            }
        }
    }
}
