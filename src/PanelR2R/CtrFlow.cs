/*
 * Runs the calibration step. Calibration shows a waiting dialog, then a thread-pool task unpacks
 * Calibration.zip, runs Calibration.exe to completion, and stores its exit code (or -1 on failure)
 * in GlobalVariable.calibrationResult. The UI thread then clears isCalibrationUsing, sets
 * messageState to 3 and shows the result.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

namespace PanelR2R
{
    /// <summary>
    /// 校正流程控制
    /// </summary>
    class CtrFlow
    {
        // 定義靜態實例變數，用於實現單例模式
        private static CtrFlow _CtrFlowInst = null;

        // 校正包無法解壓縮或校正程式無法執行時的狀態碼
        private const int CALIBRATION_FAILED = -1;

        public static CtrFlow getInstance()
        {
            if (_CtrFlowInst == null)
            {
                _CtrFlowInst = new CtrFlow();
            }
            return _CtrFlowInst;
        }

        /// <summary>
        /// 背景執行校正，完成後回到 UI 執行緒顯示結果
        /// </summary>
        public void Calibration()
        {
            CommonDialogWithTitleWindow.ShowCommonDialog("Calibration", "Calibrating, please wait.", "OK", "Cancel", Visibility.Collapsed);

            // The blocking wait runs off the UI thread. The Dispatcher brings the flag and dialog
            // updates back to that thread, since WPF objects belong to it.
            Task.Run(() =>
            {
                GlobalVariable.calibrationResult = RunCalibrationTool();
                LogManager.Log("Calibration result: " + GlobalVariable.calibrationResult, LogManager.LogLevel.Critical);

                Application.Current.Dispatcher.Invoke(() =>
                {
                    GlobalVariable.isCalibrationUsing = false;
                    GlobalVariable.messageState = 3;
                    // Only 0 counts as success. For example, -1 from a failed unpack is shown as
                    // "State code: -1".
                    string _Content = GlobalVariable.calibrationResult == 0
                        ? "Success, Thanks for using."
                        : string.Format("State code: {0}, \nplease contact an authorized service center for assistance.", GlobalVariable.calibrationResult);
                    CommonDialogWithTitleWindow.ShowCommonDialog("Calibration", _Content, "OK", "Cancel", Visibility.Collapsed);
                });
            });
        }

        /// <summary>
        /// 解壓縮校正包，執行 Calibration.exe 並回傳其結束碼
        /// </summary>
        private int RunCalibrationTool()
        {
            // Both names are relative, so they resolve against the current directory, as the
            // executable path below does.
            if (!new FileAction().UnzipFile("Calibration.zip", "Calibration"))
            {
                return CALIBRATION_FAILED;
            }

            try
            {
                using (Process _Process = Process.Start(Path.Combine(Directory.GetCurrentDirectory(), "Calibration", "Calibration.exe")))
                {
                    _Process.WaitForExit();
                    // Exit codes pass through unchanged, so a tool that exits with -1 looks the
                    // same as a failed launch.
                    return _Process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                LogManager.Log("校正程式執行失敗：" + ex.Message, LogManager.LogLevel.Critical);
                return CALIBRATION_FAILED;
            }
        }
    }
}
