/*
 * Tests that Connect.connect accepts only the right password and gives false when net.exe cannot
 * be found on PATH. Also tests that ExcuteProcess.ExecuteCommand writes a dump into a folder whose
 * name has a space, and returns when the tool writes a large output.
 */
using System;
using System.IO;
using System.Threading.Tasks;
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
            // PATH is narrowed to the temp folder so net.exe is not found where it normally is;
            // the finally block restores the saved value even when the assertion throws, because
            // later tests need the tool.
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
            // The space in the folder's name must reach the tool as part of one argument.
            string folder = Directory.CreateTempSubdirectory("backup dir ").FullName;
            ExcuteProcess.ExecuteCommand("dbbackup", "", "backup", "Backup1", "127.0.0.1", folder);
            string dump = File.ReadAllText(Path.Combine(folder, "backup.sql"));
            // Expects the three rows in this order, each ended by a \n line break.
            Assert.Contains("COPY public.job (name) FROM stdin;\nfiles\ndatabase\nsettings", dump);
        }

        [Fact]
        public void ExecuteCommandReturnsWhenTheToolWritesMoreThanThePipeHolds()
        {
            string tool = Path.Combine(Directory.CreateTempSubdirectory().FullName, "tool");
            // The script writes 1,000,000 zero bytes to standard output, more than a pipe buffer
            // holds, so the test checks that the call does not stall on a full pipe.
            File.WriteAllText(tool, "#!/bin/sh\nhead -c 1000000 /dev/zero\n");
            // Read is needed for sh to load the script and execute is needed to start it.
            File.SetUnixFileMode(tool, UnixFileMode.UserRead | UnixFileMode.UserExecute);
            Task run = Task.Run(() => ExcuteProcess.ExecuteCommand(tool, "", "backup", "Backup1", "127.0.0.1", "/tmp"));
            // Running on a task with a 30-second limit turns a hang into a failed test instead of
            // a stalled run, since Wait returns false on timeout.
            Assert.True(run.Wait(TimeSpan.FromSeconds(30)));
        }
    }
}
