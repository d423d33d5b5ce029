/*
 * Appends a timestamped line to a log file and swallows any exception, so a missing Logs folder or
 * a locked file means nothing is written. The runtime log path is computed once, when the class is
 * first used, from the executable folder and the current second.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes
{
    public static class Logging
    {
        public static string EncoderRuntimeLogFileName = GetEncoderRuntimeLogName();

        public static void WriteLog(string fileName, string text)
        {
            try
            {
                using (StreamWriter w = new StreamWriter(fileName, true))
                {
                    w.WriteLine(DateTime.Now.ToString() + " " + text);
                }
            }
            catch { }
        }

        public static string GetEncoderRuntimeLogName()
        {
            return Application.StartupPath + @"\Logs\EncoderRuntime-" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".log";
        }
    }
}
