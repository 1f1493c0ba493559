/*
 * Writes order.txt into PathUtil's update folder, streaming assets and data folder, then deletes
 * the copies one by one to show that SearchPath returns the first one that exists, in that order.
 * With no copy left, it still returns the streaming assets path rather than null.
 */
using System.IO;
using Game.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PathUtilTests
    {
        [Fact]
        public void SearchPathPrefersUpdatesThenStreamingAssetsThenData()
        {
            string update = TestGame.Write(PathUtil.updatePath, "order.txt", "u");
            string streaming = TestGame.Write(Application.streamingAssetsPath, "order.txt", "s");
            string data = TestGame.Write(PathUtil.dataPath, "order.txt", "d");

            Assert.Equal(update, PathUtil.SearchPath("order.txt"));
            File.Delete(update);
            Assert.Equal(streaming, PathUtil.SearchPath("order.txt"));
            File.Delete(streaming);
            Assert.Equal(data, PathUtil.SearchPath("order.txt"));
            File.Delete(data);
            Assert.Equal(Application.streamingAssetsPath + "/order.txt", PathUtil.SearchPath("order.txt"));
        }
    }
}
