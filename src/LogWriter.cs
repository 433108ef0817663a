using System;
using System.Configuration;
using System.IO;

namespace FT
{
    public class LogWriter
    {
        /// <summary>
        /// Appends a line to the module's log file in the LogPath folder
        /// </summary>
        public static void WriteLog(string className, string methodName, string message, string module)
        {
            string strFile = Path.Combine(ConfigurationManager.AppSettings["LogPath"], module + ".log");
            File.AppendAllText(strFile, DateTime.Now + "\t" + className + "\t" + methodName + "\t" + message + "\n");
        }
    }
}
