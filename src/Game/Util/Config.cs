/*
 * Keeps an INI-style text file in memory as named sections of key=value strings and offers typed
 * getters and setters over it. The constructor only resolves where the file lives through
 * PathUtil.SearchPath, so Load must run before reads return stored values. If the resolved file is
 * not on disk, Load first copies it out of the APK into the update directory. Every typed accessor
 * goes through GetValue or SetValue, using the "default" section when no type is given. Save
 * writes every section back in the same format that LoadFromStream reads.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Game.Core;
using UnityEngine;


namespace Game.Util
{
    public class Config
    {
        /// <summary>
        /// Splits a "section.key" string into typeName and value. For example, "audio.volume" gives
        /// typeName "audio" and value "volume". Any text without exactly one dot, such as "volume"
        /// or "a.b.c", goes whole into value under the "default" section.
        /// </summary>
        public struct ConfigKey
        {
            public const string DEFAULT = "default";
            public string typeName;
            public string value;

            public ConfigKey(string value)
            {
                this.typeName = null;
                this.value = null;
                string[] array = value.Split(new char[]{'.'});
                if (array.Length == 2)
                {
                    this.typeName = array[0];
                    this.value = array[1];
                }
                else
                {
                    this.typeName = DEFAULT;
                    this.value = value;
                }
            }

        }

        /// <summary>
        /// Maps a section name to that section's key-to-value map. LoadFromStream and SetValue fill
        /// it, and nothing in this class removes entries.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> values;

        /// <summary>
        /// Starts as the SearchPath result. Load may switch it to the update-directory copy, and
        /// Save writes here when given no path.
        /// </summary>
        private string path;

        /// <summary>
        /// Holds the header of the section most recently read while parsing.
        /// </summary>
        private string typeName;

        /// <summary>
        /// A sentinel passed as the default to GetValue so typed getters can tell a missing key
        /// from a present one. A stored value equal to this text therefore reads as missing.
        /// </summary>
        private const string NO_VALUE = "NO_VALUE";

        public const string DEFAULT = "default";

        /// <summary>
        /// Keeps the name exactly as passed in, so Load can use it both to fetch the file from the
        /// APK and to build its update-directory path.
        /// </summary>
        public string fileName;

        public Config(string path)
        {
            this.values = new Dictionary<string, Dictionary<string, string>>();
            this.fileName = path;
            this.path = PathUtil.SearchPath(path);
            Debug.Log("Config Path:" + path + " => " + this.path);
        }

        /// <summary>
        /// Because SearchPath checks the update directory first, a copy written here is found
        /// directly on later runs.
        /// </summary>
        public void Load()
        {
            
            if (!File.Exists(path))
            {
                try
                {
                    Debug.LogWarning("找不到:"+path);
                    var content = Downloader.Instance.DownLoadFileFromApk(fileName);
                    // The path is switched before writing so that LoadFromStream reads the copy
                    // and Save later targets it.
                    path = PathUtil.GetUpdateFile(fileName);
                    if (!Directory.Exists(Path.GetDirectoryName(path)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                    }

                    File.WriteAllText(path,content);
                }
                catch 
                {
                    // Any failure in fetching or writing leaves the values empty. By this point
                    // path may already point at the update file.
                    Debug.LogWarning("找不到:" + path);
                    return;
                }
            
            }
            this.LoadFromStream();
        }

        /// <summary>
        /// Merges into the existing values rather than clearing them, so a second Load adds new
        /// keys and overwrites repeated ones.
        /// </summary>
        private void LoadFromStream()
        {
            if (!File.Exists(this.path))
            {
                return;
            }
            // Disposing the StreamReader also closes this FileStream.
            FileStream fileStream = new FileStream(this.path, FileMode.Open, FileAccess.Read);
            using StreamReader streamReader = new StreamReader(fileStream);
            string text;
            Dictionary<string, string> dictionary = null;
            while ((text = streamReader.ReadLine()) != null)
            {
                if (text.StartsWith("["))
                {
                    // Drops only the first and last characters, so "[audio]" gives "audio", while
                    // "[audio] " with a trailing space gives "audio]".
                    this.typeName = text.Substring(1, text.Length - 2);
                    if (!this.values.ContainsKey(this.typeName))
                    {
                        dictionary = new Dictionary<string, string>();
                        this.values.Add(this.typeName, dictionary);
                    }
                    else
                    {
                        // A header seen again reopens its existing section, so its keys merge with
                        // the earlier ones.
                        dictionary = this.values[this.typeName];
                    }
                }
                else
                {
                    // Only lines with exactly one '=' are kept. "a=b" stores "b" and "a=" stores
                    // an empty string, while "a=b=c", blank lines and lines with no '=' are
                    // ignored. Keys and values are not trimmed.
                    string[] array = text.Split('=');
                    if (array.Length == 2)
                    {
                        string key = array[0];
                        string value = array[1];
                        // A key=value line before any header is skipped because no section is open
                        // yet. A key repeated inside one section keeps its last value.
                        if (dictionary != null)
                        {
                            dictionary[key] = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes each section as a "[name]" line, then its "key=value" lines, then a blank line,
        /// all ending in "\n". Sections come out in dictionary enumeration order, not file order.
        /// </summary>
        public void Save(string path = null)
        {
            if (string.IsNullOrEmpty(path))
            {
                path = this.path;
            }

            Debug.Log("ASAVE:" + path);
            StringBuilder stringBuilder = new StringBuilder();
            foreach (KeyValuePair<string, Dictionary<string, string>> section in this.values)
            {
                stringBuilder.Append(string.Format("[{0}]\n", section.Key));
                foreach (KeyValuePair<string, string> pair in section.Value)
                {
                    stringBuilder.Append(string.Format("{0}={1}\n", pair.Key, pair.Value));
                }
                stringBuilder.Append("\n");
            }
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }
            File.WriteAllText(path, stringBuilder.ToString());
        }

        /// <summary>
        /// Returns defaultValue when either the section or the key is absent, logging which one was
        /// missing whenever Log.config is set.
        /// </summary>
        private string GetValue(string type, string key, string defaultValue = "")
        {
            if (!this.values.ContainsKey(type))
            {
                if(Log.config!=null)
                Log.config.Debug("{0} 找不到:{1}", path,type);
                return defaultValue;
            }
            if (!this.values[type].ContainsKey(key))
            {
                if(Log.config!=null)
                Log.config.Debug("{0} {1}找不到:{2}", path, type,key);
                return defaultValue;
            }
            return this.values[type][key];
        }

        /// <summary>
        /// Creates the section on first use, so setters never fail on an unknown type.
        /// </summary>
        private void SetValue(string type, string key, string value)
        {
            if (!this.values.ContainsKey(type))
            {
                this.values.Add(type, new Dictionary<string, string>());
            }
            // Overwrites an existing key, as loading does.
            this.values[type][key] = value;
        }

        public string GetString(string key, string defaultValue = "")
        {
            return this.GetValue(DEFAULT, key, defaultValue);
        }

        public string GetStringWithType(string type, string key, string defaultValue = "")
        {
            return this.GetValue(type, key, defaultValue);
        }

        public void SetString(string key, string value)
        {
            this.SetValue(DEFAULT, key, value);
        }

        public void SetStringWithType(string type, string key, string value)
        {
            this.SetValue(type, key, value);
        }

        /// <summary>
        /// Delegates to GetIntWithType with the "default" section.
        /// </summary>
        public int GetInt(string key, int defaultValue = 0)
        {
            return this.GetIntWithType(DEFAULT, key, defaultValue);
        }

        public int GetIntWithType(string type, string key, int defaultValue = 0)
        {
            // Asks for the sentinel rather than the caller's default so that a missing key can be
            // told apart from a present one.
            string value = this.GetValue(type, key, NO_VALUE);
            if (value.Equals(NO_VALUE))
            {
                return defaultValue;
            }
            // A present but non-numeric value returns the caller's default.
            return int.TryParse(value, out int result) ? result : defaultValue;
        }

        public void SetInt(string key, int value)
        {
            this.SetValue(DEFAULT, key, value.ToString());
        }

        public void SetIntWithType(string type, string key, int value)
        {
            this.SetValue(type, key, value.ToString());
        }

        /// <summary>
        /// Repeats the GetFloatWithType logic for the "default" section.
        /// </summary>
        public float GetFloat(string key, float defaultValue = 0f)
        {
            string value = this.GetValue(DEFAULT, key, NO_VALUE);
            if (value.Equals(NO_VALUE))
            {
                return defaultValue;
            }
            // Same as for ints: an unparsable value returns the default. Parsing and ToString in the
            // setters both use the current culture.
            return float.TryParse(value, out float result) ? result : defaultValue;
        }

        public float GetFloatWithType(string type, string key, float defaultValue = 0f)
        {
            string value = this.GetValue(type, key, NO_VALUE);
            if (value.Equals(NO_VALUE))
            {
                return defaultValue;
            }
            return float.TryParse(value, out float result) ? result : defaultValue;
        }

        public void SetFloat(string key, float value)
        {
            this.SetValue(DEFAULT, key, value.ToString());
        }

        public void SetFloatWithType(string type, string key, float value)
        {
            this.SetValue(type, key, value.ToString());
        }

        /// <summary>
        /// Delegates to GetBoolWithType with the "default" section.
        /// </summary>
        public bool GetBool(string key, bool defaultValue = false)
        {
            return this.GetBoolWithType(DEFAULT, key, defaultValue);
        }

        public bool GetBoolWithType(string type, string key, bool defaultValue = false)
        {
            string value = this.GetValue(type, key, NO_VALUE);
            if (value.Equals(NO_VALUE))
            {
                return defaultValue;
            }
            // Only "true", in any letter case, gives true. A present value such as "1" or "yes"
            // gives false, not defaultValue.
            return value.ToLower().Equals("true");
        }

        public void SetBool(string key, bool value)
        {
            // Stored in lowercase so GetBool reads it back unchanged.
            this.SetValue(DEFAULT, key, value ? "true" : "false");
        }

        public void SetBoolWithType(string type, string key, bool value)
        {
            this.SetValue(type, key, value ? "true" : "false");
        }
    }
}
