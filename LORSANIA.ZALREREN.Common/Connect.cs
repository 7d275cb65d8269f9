/*
 * Maps a remote computer's root share by running the Windows net use command hidden, with standard
 * error redirected. The call returns true only when the command starts, exits and writes nothing
 * to standard error; QuoteArgument quotes each value put into the command line.
 */
using System;
using System.Diagnostics;

namespace LORSANIA.ZALREREN.Common
{
    /// <summary>
    /// Connect 远程文件处理
    /// </summary>
    public class Connect
    {
        /// <summary>
        /// 连接远程计算机
        /// </summary>
        /// <param name="remoteHost">远程计算机名ip</param>
        /// <param name="userName">账户名</param>
        /// <param name="passWord">密码</param>
        /// <returns>true/false 连接成功或失败</returns>
        public static bool connect(string remoteHost, string userName, string passWord)
        {
            bool Flag=true;
            Process proc = new Process();

            proc.StartInfo.FileName = "net.exe";
            proc.StartInfo.Arguments = "use " + QuoteArgument(@"\\" + remoteHost) + " " + QuoteArgument(passWord) + " /user:" + QuoteArgument(userName);
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardError = true;
            proc.StartInfo.CreateNoWindow = true;
            try
            {
                proc.Start();
                while (!proc.HasExited)
                {
                    proc.WaitForExit(1000);
                }
                string errormsg = proc.StandardError.ReadToEnd();
              
                // Any text on standard error, even a warning, counts as failure, and the exit code
                // is not checked.
                if (errormsg != "")
                {
                    Flag = false;
                   
                }
                proc.StandardError.Close();
            }
            catch (Exception)
            {
               
                // If the process fails to start, the method returns false instead of throwing.
                Flag=false;
            }
            finally
            {
                proc.Close();
                proc.Dispose();
            }
            return Flag;
        }

        private static string QuoteArgument(string value)
        {
            string text = value ?? string.Empty;
            // Trailing backslashes are doubled so the closing quote stays unescaped: for host srv\
            // the argument becomes "\\srv\\".
            int trailing = text.Length - text.TrimEnd('\\').Length;
            return "\"" + text.Replace("\"", "\\\"") + new string('\\', trailing) + "\"";
        }
    }
}
