/*
 * Holds the settings for a backup job: the run time, the file server address and login, the source
 * and backup folders, and the database login, server and backup folder. Each public read/write
 * property wraps one private field. XmlSerializer in SerializableHelper reads and writes these
 * properties as XML elements named after them.
 */
using System;

namespace BackupFileConfig
{
    [Serializable]
    public class ParameterConfig
    {
        /// <summary>
        /// Stays at DateTime.MinValue when a new instance is built or the XML has no ExcuteTime
        /// element.
        /// </summary>
        private DateTime _excuteTime;

        public DateTime ExcuteTime
        {
            get { return _excuteTime; }
            set { _excuteTime = value; }
        }


        private string _fileServerIp;

        public string FileServerIp
        {
            get { return _fileServerIp; }
            set { _fileServerIp = value; }
        }

        private string _userName;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// This field and _dbPwd keep whatever value is set, and SerializableXML writes that value
        /// to the file unchanged.
        /// </summary>
        private string _pwd;

        public string Pwd
        {
            get { return _pwd; }
            set { _pwd = value; }
        }

        private string _fileSource;

        public string FileSource
        {
            get { return _fileSource; }
            set { _fileSource = value; }
        }

        private string _fileBackupPath;

        public string FileBackupPath
        {
            get { return _fileBackupPath; }
            set { _fileBackupPath = value; }
        }

        private string _dbUserName;

        public string DbUserName
        {
            get { return _dbUserName; }
            set { _dbUserName = value; }
        }

        private string _dbPwd;

        public string DbPwd
        {
            get { return _dbPwd; }
            set { _dbPwd = value; }
        }

        private string _dbServerName;

        public string DbServerName
        {
            get { return _dbServerName; }
            set { _dbServerName = value; }
        }

        private string _dbBackupPath;

        public string DbBackupPath
        {
            get { return _dbBackupPath; }
            set { _dbBackupPath = value; }
        }

    }
}
