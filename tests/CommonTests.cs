using System;
using System.IO;
using LORSANIA.ZALREREN.Common;
using Xunit;

// Connect and ExcuteProcess start programs through PATH, which ConnectIsFalseWithoutNetExe changes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // net.exe and dbbackup are the stand-ins in stubs/, on PATH by the README's test command.
    public class ConnectTests
    {
        [Fact]
        public void ConnectSucceedsWithTheRightPasswordOnly()
        {
            Assert.True(Connect.connect("127.0.0.1", "backup", "Backup1"));
            Assert.False(Connect.connect("127.0.0.1", "backup", "wrong"));
        }

        [Fact]
        public void ConnectIsFalseWithoutNetExe()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Path.GetTempPath());
            try
            {
                Assert.False(Connect.connect("127.0.0.1", "backup", "Backup1"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }

    public class ExcuteProcessTests
    {
        [Fact]
        public void ExecuteCommandDumpsTheDatabaseIntoTheFolder()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            ExcuteProcess.ExecuteCommand("dbbackup", "", "backup", "Backup1", "127.0.0.1", folder);
            string dump = File.ReadAllText(Path.Combine(folder, "backup.sql"));
            Assert.Contains("COPY public.job (name) FROM stdin;\nfiles\ndatabase\nsettings", dump);
        }
    }
}
