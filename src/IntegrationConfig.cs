/*
 * Keeps the integration data folder under common application data and stores the API credentials
 * there in api.cfg as two Base64 lines, key then password. The static constructor sets both paths
 * and creates the folder before any member runs. This lets ReadConfiguration write a default file
 * when none exists and then read it back. ReadFileContent and WriteFileContent keep other text
 * files in the same folder.
 */
using System;
using System.IO;

namespace QuadeRo.Integration
{
    public static class IntegrationConfig
    {
        static IntegrationConfig()
        {
            DATAPATH = $"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\\Dralenex Tenpin\\Integration";
            CONFIGPATH = $"{DATAPATH}\\api.cfg";
            CheckAndBuildPath();
        }

        public static string DATAPATH;
        private static string CONFIGPATH;

        public static ConfigSettings ReadConfiguration()
        {
            if (!File.Exists(CONFIGPATH))
            {
                // The first read writes placeholder credentials, so the reader below finds two
                // lines.
                SaveConfiguration(new ConfigSettings() { ApiPassword = "password", ApiKey = "YOUR_ASSOC_ID" });
            }

            using (StreamReader ini = new StreamReader(CONFIGPATH))
            {
                // Line one is the key and line two the password; a missing or non-Base64 line
                // makes Base64Decode throw.
                string rkey = ini.ReadLine();
                string rpassword = ini.ReadLine();

                ConfigSettings settings = new ConfigSettings()
                {
                    ApiKey = rkey.Base64Decode(),
                    ApiPassword = rpassword.Base64Decode()
                };
                return settings;
            }
        }

        private static void CheckAndBuildPath()
        {
            if (!Directory.Exists($"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\\Dralenex Tenpin\\Integration\\"))
            {
                Directory.CreateDirectory($"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\\Dralenex Tenpin\\Integration\\");
            }
        }

        public static void SaveConfiguration(ConfigSettings settings)
        {
            using (StreamWriter ini = new StreamWriter(CONFIGPATH))
            {
                string wkey = settings.ApiKey.Base64Encode();
                string wpassword = settings.ApiPassword.Base64Encode();

                ini.WriteLine(wkey);
                ini.WriteLine(wpassword);
                ini.Close();
            }
        }

        public static string ReadFileContent(string file)
        {
            // The path is the name followed by a dot, the same as in WriteFileContent, so the two
            // pair up; a missing file gives an empty string rather than an exception.
            string path = $"{DATAPATH}\\{file}.";
            if (!File.Exists(path))
            {
                return string.Empty;
            }
            using (StreamReader sr = new StreamReader(path))
            {
                return sr.ReadToEnd();
            }
        }

        public static void WriteFileContent(string file, string content)
        {
            string path = $"{DATAPATH}\\{file}.";
            using (StreamWriter ini = new StreamWriter(path))
            {
                // WriteLine adds a line break, so ReadFileContent returns the content plus a
                // trailing newline.
                ini.WriteLine(content);
                ini.Close();
            }
        }

    }

    public class ConfigSettings
    {
        public string ApiKey { get; set; }
        public string ApiPassword { get; set; }
    }
}
