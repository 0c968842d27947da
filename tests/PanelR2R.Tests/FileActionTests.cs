/*
 * Tests FileAction.UnzipFile. A two-entry zip must replace the contents of an existing target
 * folder, and a missing package must return false and write a Critical log line.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Xunit;

namespace PanelR2R
{
    public class FileActionTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own GUID folder under
        /// the temp path.
        /// </summary>
        private readonly string _Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        [Fact]
        public void UnzipFile_ExtractsPackageOverStaleFolder()
        {
            Directory.CreateDirectory(_Dir);
            string _Zip = Path.Combine(_Dir, "Calibration.zip");
            using (ZipArchive _Archive = ZipFile.Open(_Zip, ZipArchiveMode.Create))
            {
                foreach (string _Name in new[] { "Calibration.exe", "panel.cfg" })
                {
                    // Each entry's content is its own name, so the reads below show which file was
                    // extracted.
                    using (StreamWriter _Writer = new StreamWriter(_Archive.CreateEntry(_Name).Open()))
                    {
                        _Writer.Write(_Name);
                    }
                }
            }
            string _Target = Path.Combine(_Dir, "Calibration");
            Directory.CreateDirectory(_Target);
            File.WriteAllText(Path.Combine(_Target, "stale.txt"), "old");

            Assert.True(new FileAction().UnzipFile(_Zip, _Target));
            Assert.Equal("Calibration.exe", File.ReadAllText(Path.Combine(_Target, "Calibration.exe")));
            Assert.Equal("panel.cfg", File.ReadAllText(Path.Combine(_Target, "panel.cfg")));
            // The pre-existing stale.txt must be gone, so extraction clears the target folder
            // rather than merging into it.
            Assert.False(File.Exists(Path.Combine(_Target, "stale.txt")));
        }

        [Fact]
        public void UnzipFile_MissingPackageLogsCriticalAndReturnsFalse()
        {
            Assert.False(new FileAction().UnzipFile(Path.Combine(_Dir, "missing.zip"), Path.Combine(_Dir, "Calibration")));

            string _Log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            string[] _Lines = File.ReadAllLines(_Log, Encoding.UTF8);
            // Only the last line is checked, so the failure must be the most recent entry in
            // today's log beside the test binaries.
            string _Last = _Lines[_Lines.Length - 1];
            Assert.Contains("[Critical] 解壓縮發生錯誤：", _Last);
            Assert.Contains("missing.zip", _Last);
        }
    }
}
