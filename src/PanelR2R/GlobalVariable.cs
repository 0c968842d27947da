/*
 * Holds process-wide state shared by the calibration steps. messageState tracks the current dialog
 * step: MainWindow sets it to 1, CallWarmUpMessageBox to 2, and CtrFlow to 3 when calibration
 * ends.
 */
using System;
using System.Windows;

namespace PanelR2R
{
    /// <summary>
    /// 全域狀態與步驟彈窗
    /// </summary>
    class GlobalVariable
    {
        // 校正結果：0 為成功，其他為狀態碼
        public static int calibrationResult = 0;

        // 彈窗步驟：1 燒機、2 校正、3 結束
        public static int messageState = 0;

        public static bool isDialogUsing = false;
        public static bool isCalibrationUsing = false;

        /// <summary>
        /// 顯示燒機彈窗，按下 OK 後開始校正
        /// </summary>
        public static void CallWarmUpMessageBox()
        {
            messageState = 2;
            CommonDialogWithTitleWindow.ShowCommonDialog("Warm-up", "Keep the panel on to warm it up.\nPress OK to start the calibration.", "OK", "Cancel", Visibility.Collapsed);
        }

        /// <summary>
        /// 結束程式
        /// </summary>
        public static void ExitProgram()
        {
            LogManager.Log("Program exit", LogManager.LogLevel.Critical);
            // The log line is written synchronously first, because Environment.Exit ends the
            // process at once with code 0.
            Environment.Exit(0);
        }
    }
}
