using System.IO;
using Game.Util;

namespace Game.Module
{
    /// <summary>
    /// Reads the file that PathUtil.SearchPath finds, or returns null when there is none.
    /// </summary>
    public static class AssetHelper
    {
        public static byte[] LoadByte(string file)
        {
            string path = PathUtil.SearchPath(file);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        public static string LoadText(string file)
        {
            string path = PathUtil.SearchPath(file);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }
}
