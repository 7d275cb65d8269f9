/*
 * Keeps one process-wide ParameterConfig read from ParameterConfig.xml in the application base
 * directory, and writes changes back to that file. The private constructor loads the file once,
 * when Instance is created. After that, the ParameterConfig property hands out a default object
 * whenever loading gave null or Reset cleared it.
 */
using System;
using System.IO;

namespace BackupFileConfig
{
    public  class ConfigLoader
    {
        public static readonly ConfigLoader Instance = new ConfigLoader();

        public ParameterConfig ParameterConfig
        {
            get
            {
                if(_config==null)
                {
                    _config = new ParameterConfig();
                    
                }
                return _config;
            }
        }
        private  ParameterConfig _config=null;
       
        /// <summary>
        /// 私有构造函数，加载配置文件
        /// </summary>
        private ConfigLoader()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ParameterConfig.xml");
            _config = SerializableHelper.DeSerializableXML<ParameterConfig>(path);

         }

        /// <summary>
        /// 保存参数配置
        /// </summary>
        /// <param name="config"></param>
         public void SaveParameterConfig(ParameterConfig config)
         {
             string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ParameterConfig.xml");
             SerializableHelper.SerializableXML<ParameterConfig>(config  , path);
         }
        

         public string getName(string path)
         {
             // Returns everything before the last backslash, so "C:\a\b.txt" gives "C:\a". With no
             // backslash, LastIndexOf gives -1, Max raises it to 0, and the result is empty.
             return path.Substring(0, Math.Max(0, path.LastIndexOf("\\")));
         }



        /// <summary>
        /// 重置配置信息
        /// </summary>
         public void Reset()
         {
             // The next getter call then builds a default ParameterConfig rather than rereading
             // the file.
             _config = null;
         }




    }
}
