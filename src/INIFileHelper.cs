/*
 * Reads and writes key/value pairs in an INI file through the Windows profile-string functions in
 * kernel32. A constructor fixes the full file path once, and every Write and Read then targets
 * that path. The two-argument overloads route to a default section. Reads return an empty string
 * when the file is absent, while writes go straight to the API.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices; //Dllimport需要的命名空间


namespace PrinterUpload
{
    /// <summary>
    /// 描述说明：这是一个INIFile.ini文件辅助类
    /// 当前文件类主要有读写INI文件的功能
    /// 需求，是要能自动帮助建立INI文件，并且
    /// 不能让外部类来掌握关于操作INI文件相
    /// 关的技术（比如：名字前缀），只要能帮助
    /// 外部方便地操作INI文件即可
    /// </summary>
    public class INIFileHelper
    {
        //写INI文件的API函数WINDOWS
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filepath);

        //读INI文件的API函数WINDOWS    
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retval, int size, string filePath);

        #region ==========构造函数============    
        private string strFileName = "";//INI文件名
        private string strFilePath = "";//INI文件路径

        /// <summary>
        /// 构造函数
        /// </summary>
        public INIFileHelper()
        {
            strFileName = "Config.ini";
            // The path is resolved against the current working directory at construction. For
            // example, with C:\app as the current directory this yields C:\app\Config.ini.
            strFilePath = Path.GetFullPath(".\\") + strFileName;
        }

        public INIFileHelper(string FileName)
        {
            strFileName = FileName;
            // The directory is captured now, so later changes of the current directory do not move
            // the file.
            strFilePath = Directory.GetCurrentDirectory() + "\\" + strFileName;
        }
        #endregion

        #region ==========写INI文件============    
        /// <summary>
        /// 写INI文件
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Write(string sectionName, string key, string value)
        {
            // The API's return value is discarded and any exception is swallowed, so callers get
            // no signal when a write fails.
            try
            {
                WritePrivateProfileString(sectionName, key, value, strFilePath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 写INI文件,采用默认的分组[FileConfig]
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Write(string key, string value)
        {
            // "FileConfig" must match the section used by Read(key) for default-section pairs to
            // round-trip.
            this.Write("FileConfig", key, value);
        }

        #endregion

        #region 读取数据
        public string Read(string sectionName, string key)
        {
            if (File.Exists(strFilePath))//文件名为空或者文件不存在的情况下，返回空值
            {
                StringBuilder temp = new StringBuilder(1024);
                // The empty default makes a missing key and an empty value look the same. Values
                // longer than the 1024-character buffer come back truncated.
                GetPrivateProfileString(sectionName, key, "", temp, 1024, strFilePath);
                return temp.ToString();
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string Read(string key)
        {
            return Read("FileConfig", key);
        }

        #endregion
    }
}
