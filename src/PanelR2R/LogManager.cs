/*
 * Appends one timestamped line per call to a per-day UTF-8 file in the Log folder beside the
 * executable.
 */
using System;
using System.IO;
using System.Text;

namespace PanelR2R
{
    /// <summary>
    /// 日誌管理，寫入程式旁 Log 資料夾的當日檔案
    /// </summary>
    class LogManager
    {
        public enum LogLevel
        {
            Critical
        }

        // UI 執行緒與校正執行緒共用，避免寫入交錯
        private static readonly object _Lock = new object();

        /// <summary>
        /// 寫入一行：日期時間、等級、訊息，UTF-8 編碼
        /// </summary>
        public static void Log(string message, LogLevel level)
        {
            string _Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            DateTime _Now = DateTime.Now;
            // A single captured time feeds both the line and the file name, so they always agree
            // on the day.
            string _Line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", _Now, level, message, Environment.NewLine);

            // Serialises writes from the UI thread and the calibration task. CreateDirectory does
            // nothing when the folder already exists.
            lock (_Lock)
            {
                Directory.CreateDirectory(_Folder);
                File.AppendAllText(Path.Combine(_Folder, _Now.ToString("yyyy-MM-dd") + ".log"), _Line, Encoding.UTF8);
            }
        }
    }
}
