/*
 * Tests IntegrationConfig against the machine's own api.cfg under DATAPATH. The constructor saves
 * the file's bytes, and Dispose writes them back, or deletes the file if there was none. One test
 * reads with no file present, one saves and reads settings, and one round-trips a content file.
 */
using System;
using System.IO;
using Xunit;

namespace QuadeRo.Integration.Tests
{
    /// <summary>
    /// Works on the machine's own api.cfg, so each test puts back what it found.
    /// </summary>
    public class IntegrationConfigTests : IDisposable
    {
        readonly string configFile = $"{IntegrationConfig.DATAPATH}\\api.cfg";
        readonly byte[] saved;

        public IntegrationConfigTests()
        {
            // Null marks that no file existed, which tells Dispose to delete the file rather than
            // restore it.
            saved = File.Exists(configFile) ? File.ReadAllBytes(configFile) : null;
        }

        public void Dispose()
        {
            if (saved != null) File.WriteAllBytes(configFile, saved);
            else File.Delete(configFile);
        }

        [Fact]
        public void ReadConfiguration_WritesPlaceholderWhenMissing()
        {
            File.Delete(configFile);

            // With no file, ReadConfiguration returns default key and password values and also
            // creates the file.
            ConfigSettings settings = IntegrationConfig.ReadConfiguration();

            Assert.Equal("YOUR_ASSOC_ID", settings.ApiKey);
            Assert.Equal("password", settings.ApiPassword);
            Assert.True(File.Exists(configFile));
        }

        [Fact]
        public void SaveConfiguration_RoundTrips()
        {
            IntegrationConfig.SaveConfiguration(new ConfigSettings { ApiKey = "VIC-12", ApiPassword = "s3cret:é" });

            ConfigSettings settings = IntegrationConfig.ReadConfiguration();

            Assert.Equal("VIC-12", settings.ApiKey);
            Assert.Equal("s3cret:é", settings.ApiPassword);
            // The file holds exactly two lines: the key, then the password, each Base64 encoded.
            // The colon and accented letter check that encoding keeps them.
            Assert.Equal(new[] { "VIC-12".Base64Encode(), "s3cret:é".Base64Encode() }, File.ReadAllLines(configFile));
        }

        [Fact]
        public void FileContent_RoundTripsWithLineBreak()
        {
            string file = "testcontent";
            try
            {
                IntegrationConfig.WriteFileContent(file, "last import 14/12");
                // WriteFileContent adds a line break after the text, so reading back gives the
                // text plus Environment.NewLine.
                Assert.Equal("last import 14/12" + Environment.NewLine, IntegrationConfig.ReadFileContent(file));
            }
            finally
            {
                // The cleanup path is the given name followed by a dot, inside DATAPATH.
                File.Delete($"{IntegrationConfig.DATAPATH}\\{file}.");
            }
            // Once the file is gone, ReadFileContent gives an empty string rather than throwing.
            Assert.Equal("", IntegrationConfig.ReadFileContent(file));
        }
    }
}
