/*
 * Tests the ConfigLoader singleton and SerializableHelper. The singleton reads ParameterConfig.xml
 * beside the program, saves a config that reads back the same, gives a new empty config on Reset,
 * and returns the folder part of a path from getName. SerializableHelper gives false for a null
 * object and null for a missing, malformed or DTD-bearing file. The tests in ConfigLoaderTests
 * share the one file at ConfigPath and the singleton's state.
 */
using System;
using System.IO;
using BackupFileConfig;
using Xunit;

namespace Tests
{
    public class ConfigLoaderTests
    {
        static readonly string ConfigPath = Path.Combine(AppContext.BaseDirectory, "ParameterConfig.xml");
        /// <summary>
        /// Captured once here so LoadReadsTheFileBesideTheProgram still holds after
        /// SaveWritesWhatIsReadBack overwrites the file or Reset replaces the config.
        /// </summary>
        static readonly ParameterConfig Loaded;

        // ConfigLoader.Instance reads ParameterConfig.xml once per process, so it is written first.
        static ConfigLoaderTests()
        {
            File.WriteAllText(ConfigPath, "<ParameterConfig><FileServerIp>10.1.2.3</FileServerIp><DbPwd>secret</DbPwd></ParameterConfig>");
            Loaded = ConfigLoader.Instance.ParameterConfig;
        }

        [Fact]
        public void LoadReadsTheFileBesideTheProgram()
        {
            Assert.Equal("10.1.2.3", Loaded.FileServerIp);
            Assert.Equal("secret", Loaded.DbPwd);
        }

        [Fact]
        public void SaveWritesWhatIsReadBack()
        {
            var config = new ParameterConfig { UserName = "admin", ExcuteTime = new DateTime(2026, 12, 18, 2, 0, 0) };
            ConfigLoader.Instance.SaveParameterConfig(config);
            // Read from disk with SerializableHelper so the check covers what was written, not the
            // object in memory.
            var read = SerializableHelper.DeSerializableXML<ParameterConfig>(ConfigPath);
            Assert.Equal("admin", read.UserName);
            Assert.Equal(config.ExcuteTime, read.ExcuteTime);
        }

        [Fact]
        public void ResetGivesANewEmptyConfig()
        {
            var before = ConfigLoader.Instance.ParameterConfig;
            ConfigLoader.Instance.Reset();
            var after = ConfigLoader.Instance.ParameterConfig;
            // NotSame shows Reset swaps in another object instead of clearing the old one.
            Assert.NotSame(before, after);
            Assert.Null(after.FileServerIp);
        }

        [Fact]
        public void GetNameGivesTheFolderOfABackslashPath()
        {
            // Everything before the last backslash is kept: "D:\backup\db\data.bak" gives
            // "D:\backup\db", with no trailing separator.
            Assert.Equal(@"D:\backup\db", ConfigLoader.Instance.getName(@"D:\backup\db\data.bak"));
        }
    }

    public class SerializableHelperTests
    {
        [Fact]
        public void NullObjectGivesFalseAndNoFile()
        {
            // A fresh GUID name means no earlier file can make File.Exists true.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            Assert.False(SerializableHelper.SerializableXML<ParameterConfig>(null, path));
            Assert.False(File.Exists(path));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("<ParameterConfig><UserName>")]
        [InlineData("<!DOCTYPE ParameterConfig [<!ENTITY u \"x\">]><ParameterConfig><UserName>&u;</UserName></ParameterConfig>")]
        public void MissingMalformedOrDtdFileGivesNull(string content)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // Null content skips the write, so that case tests a missing file.
            if (content != null)
            {
                File.WriteAllText(path, content);
            }
            Assert.Null(SerializableHelper.DeSerializableXML<ParameterConfig>(path));
        }
    }
}
