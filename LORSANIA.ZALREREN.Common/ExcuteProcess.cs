using System.Diagnostics;

namespace LORSANIA.ZALREREN.Common
{
    /// <summary>
    /// ExcuteProcess 调用其它应用程序服务
    /// </summary>
    public class ExcuteProcess
    {

        /// <summary>
        /// 调用应用程序，备份数据库
        /// </summary>
        public static void ExecuteCommand(string fileName,string command,string dbName,string dbPwd,string serverName,string backupPath)
        {
            using Process p1 = new Process();
            // The tool gets one argument each, null as empty, in this fixed order: database name,
            // password, server, backup folder.
            ProcessStartInfo p = new ProcessStartInfo(fileName, new[] { dbName ?? "", dbPwd ?? "", serverName ?? "", backupPath ?? "" });
             
            p.CreateNoWindow = true;
            p.UseShellExecute = false;
            p.RedirectStandardOutput = true;
            p1.StartInfo = p;
            p1.Start();          
            p1.StandardOutput.ReadToEnd();    //获取命令行输出的信息
           
            // Blocks with no timeout until the backup tool exits.
            p1.WaitForExit();
            
        }
     
    
    }
}
