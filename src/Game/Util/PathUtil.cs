/*
 * Builds the directories the game reads files from and resolves a file name against them in
 * priority order: the Updates folder under persistent data, then streaming assets, then
 * rootPath/Data. searchPath, rootPath and dataPath are cached on first read, so setting rootPath
 * afterwards does not change a dataPath or search list already built. SearchPath returns the first
 * place where the file exists and otherwise falls back to a streaming-assets path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Game.Core;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Game.Util
{
    /// <summary>
    /// 路径工具
    /// </summary>
    public static class PathUtil
    {
 

        /// <summary>
        /// Cached search order, built once by the searchPath getter.
        /// </summary>
        private static string[] _searchPath;

        public static string[] searchPath
        {
            get
            {
                //按优先级查找资源
                if (_searchPath==null)
                {
                    var paths = new List<string>();
                    // Listed first so that downloaded files override the shipped ones.
                    paths.Add(updatePath);
                    paths.Add(streamingAssetPath);
                    paths.Add(dataPath);
                    _searchPath = paths.ToArray();
                }
                return _searchPath;
            }
        }

        private static string _rootPath;

        public static string rootPath
        {
            get
            {
                if (_rootPath==null)
                {
                    // Replaces every "/Assets" in the path. For example, "C:/proj/Assets" becomes
                    // "C:/proj".
                    _rootPath = Application.dataPath.Replace("/Assets","");
                }

                return _rootPath;
            }
            set
            {
                _rootPath = value;
            }
        }

        public static string OSName
        {
            // Returns "Android" on every platform.
            get { return "Android"; }
        }

        private static string _dataPath;

        public static string dataPath
        {
            get
            {
                // Built once from rootPath as it stood at that first read.
                if (string.IsNullOrEmpty(_dataPath))
                {
                    _dataPath = string.Format("{0}/Data", rootPath);
                }
                return _dataPath;
            }
        }

        public static string GetDataFilePath(string file)
        {
            return Path.Combine(dataPath, file);
        }

        public static string streamingAssetPath
        {
            get
            {
               return Application.streamingAssetsPath;
            }
        }

        public static string PersistentDataPath
        {
            get
            {
                // Logs on every read, including each indirect read through updatePath or
                // cacheVoicePath.
                Debug.Log("本地目录" + Application.persistentDataPath);
                return Application.persistentDataPath;
            }
        }


        public static string GetStreamingAssetFilePath(string file)
        {
            return Path.Combine(streamingAssetPath, file);
        }

        public static string editorCfgPath
        {
            get
            {
                return Path.Combine(dataPath, "Editor");
            }
        }

        public static string GetEditorCfgFilePath(string fileName)
        {
            return Path.Combine(editorCfgPath, fileName);
        }


        /// <summary>
        /// With the default empty name, each candidate is a directory, which File.Exists rejects,
        /// so the fallback is returned. A null name is logged as an error (when Log.gameAsset is
        /// set), after which Path.Combine throws ArgumentNullException.
        /// </summary>
        public static string SearchPath(string file = "")
        {
            if (Log.gameAsset!=null)
            {
          
                if (file!=null)
                {
                    Log.gameAsset.Debug( "Search:{0}",file);
                }
                else
                {
                    Log.gameAsset.Error( "Search By Path is Null");
                }
 
            }
            foreach (var path in searchPath)
            {
                //优先更新目录
                var resPath = Path.Combine(path,file);
                if (File.Exists(resPath))
                {
                    return resPath;
                }
            }
            // Returned even when no file exists there. Config.Load relies on this to try its APK
            // copy.
            return  string.Format("{0}/{1}",Application.streamingAssetsPath,file);
        }

        public static string LocalFileServer
        {
            get
            {
                return string.Format("{0}/FileServer", rootPath);        
            }
        }

        /// <summary>
        /// Recomputed on every access rather than cached.
        /// </summary>
        public static string updatePath => Path.Combine(PersistentDataPath,"Updates");

        public static string GetUpdateFile(string fileName)
        {
            return Path.Combine(updatePath, fileName);

        }

        public static string cacheVoicePath
        {
            get
            {
                // Replaces every "files" in the persistent path with "cache". For example,
                // "/x/files" becomes "/x/cache/VoiceCache".
                return Path.Combine(PersistentDataPath.Replace("files", "cache"), "VoiceCache");
            }
        }
    }
}
