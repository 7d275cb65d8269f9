/*
 * Loads the saved configuration, prints each public ParameterConfig property by reflection,
 * connects to the file server with the configured account and prints whether that worked, then
 * runs the backup program from args[0] with the database settings and saves the configuration.
 */
using System;
using BackupFileConfig;
using LORSANIA.ZALREREN.Common;

namespace Example
{
    /// <summary>
    /// 示例：读取配置，连接远程计算机，备份数据库，保存配置
    /// </summary>
    class Program
    {
        /// <param name="args">args[0]: 备份数据库的应用程序</param>
        static void Main(string[] args)
        {
            ParameterConfig config = ConfigLoader.Instance.ParameterConfig;
            foreach (var property in typeof(ParameterConfig).GetProperties())
            {
                Console.WriteLine(property.Name + ": " + property.GetValue(config));
            }

            Console.WriteLine("Connect: " + Connect.connect(config.FileServerIp, config.UserName, config.Pwd));
            // With no arguments, args[0] throws IndexOutOfRangeException after the connection
            // attempt, before any backup runs.
            ExcuteProcess.ExecuteCommand(args[0], "", config.DbUserName, config.DbPwd, config.DbServerName, config.DbBackupPath);
            ConfigLoader.Instance.SaveParameterConfig(config);
        }
    }
}
