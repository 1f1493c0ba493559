using System.IO;

namespace Game.Util
{
    public class Downloader
    {
        public static Downloader Instance { get; } = new Downloader();

        /// <summary>
        /// The text of the packaged copy under streaming assets; throws when there is none.
        /// </summary>
        public string DownLoadFileFromApk(string fileName)
        {
            return File.ReadAllText(PathUtil.GetStreamingAssetFilePath(fileName));
        }
    }
}
