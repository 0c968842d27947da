/*
 * Extracts a ZIP archive into a folder, both resolved against the current directory, replacing any
 * existing folder first.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace PanelR2R
{
    class FileAction
    {
        public bool UnzipFile(string zipFilePath, string extractPath)
        {
            string _Source = Path.Combine(Directory.GetCurrentDirectory(), zipFilePath);
            string _FilePath = Path.Combine(Directory.GetCurrentDirectory(), extractPath);

            try
            {
                // 如果目标目录已存在，先删除
                if (Directory.Exists(_FilePath))
                {
                    Directory.Delete(_FilePath, true);
                }

                // 解壓縮 ZIP 檔案到指定目錄
                System.IO.Compression.ZipFile.ExtractToDirectory(_Source, _FilePath);
            }
            catch (Exception ex)
            {
                // Any failure is logged and returned as false; a deletion already done is not
                // undone.
                LogManager.Log("解壓縮發生錯誤：" + ex.Message, LogManager.LogLevel.Critical);
                return false;
            }
            return true;
        }
    }
}
