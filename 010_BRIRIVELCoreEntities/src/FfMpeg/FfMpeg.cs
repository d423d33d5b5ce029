/*
 * Snapshots the ffmpeg processes running on the machine and works out job progress from them.
 * GetRunning wraps each System.Diagnostics.Process in a plain Process object. That object's
 * constructor copies the readable counters, then queries WMI for the command line and the I/O byte
 * counts. The input and output paths are parsed from that command line; the input file's size and
 * ReadTransferCount give the percent done, and uptime turns that into a remaining time.
 * GetFfMpegType and GetBgColor classify the job by the same path rules.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Drawing;

namespace BRIRIVEL.Core.Entities.FfMpeg
{
    public static class List
    {
        /// <summary>
        /// Values are copied before each handle is disposed, so the returned objects hold no open
        /// OS process handles.
        /// </summary>
        public static List<Process> GetRunning()
        {
            List<Process> list = new List<Process>();
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("ffmpeg");
            foreach (var item in processes)
            {
                list.Add(new Process(item));
                item.Dispose();
            }
            return list;
        }
    }
    public class Process
    {
        public int Id { get; set; }
        public TimeSpan TotalProcessorTime { get; set; }
        public DateTime StartTime { get; set; }
        public long PrivateMemorySize64 { get; set; }
        public int BasePriority { get; set; }
        public string CommandLine { get; set; }
        public ulong ReadTransferCount { get; set; }
        public ulong WriteTransferCount { get; set; }

        /// <summary>
        /// Each property read sits in its own try because reading another process can throw, for
        /// example once it has exited or when access is denied. A failed read leaves only that
        /// field at its default, and the others still fill in.
        /// </summary>
        public Process(System.Diagnostics.Process process)
        {
            try
            {
                this.Id = process.Id;
            }
            catch
            {
            }
            try
            {
                this.TotalProcessorTime = process.TotalProcessorTime;
            }
            catch
            {
            }
            try
            {
                this.StartTime = process.StartTime;
            }
            catch
            {
            }
            try
            {
                this.PrivateMemorySize64 = process.PrivateMemorySize64;
            }
            catch
            {
            }
            try
            {
                this.BasePriority = process.BasePriority;
            }
            catch
            {
            }
            // Must run after Id is set, since the WMI query filters by it; if the Id read failed,
            // the query uses 0.
            GetMosForProcess();
        }

        public TimeSpan GetUpTime()
        {
            return DateTime.Now.Subtract(this.StartTime);
        }

        /// <summary>
        /// Percent of the input already read: 300 MB read of a 1200 MB input gives 25.
        /// ReadTransferCount counts every read the process makes, so the result can pass 100.
        /// </summary>
        public int GetDone()
        {
            if (this.GetInputSize() == 0)
                return 0;
            return (int)Math.Round(((decimal)this.ReadTransferCount / (decimal)this.GetInputSize()) * 100);
        }

        private void GetMosForProcess()
        {
            using (var searcher = new ManagementObjectSearcher("SELECT CommandLine, CreationDate, ReadTransferCount, WriteTransferCount FROM Win32_Process WHERE ProcessId = " + this.Id.ToString()))
            {
                foreach (ManagementObject item in searcher.Get())
                {
                    try
                    {
                        this.CommandLine = (string)item["CommandLine"];
                    }
                    catch { }
                    try
                    {
                        // CreationDate is used only when the StartTime read above failed and left
                        // DateTime.MinValue.
                        if (this.StartTime == DateTime.MinValue)
                            this.StartTime = ManagementDateTimeConverter.ToDateTime((string)item["CreationDate"]);
                    }
                    catch { }
                    try
                    {
                        // WMI returns these counters as UInt64, which matches the unbox cast; any
                        // other type lands in the empty catch and leaves 0.
                        this.ReadTransferCount = (ulong)item["ReadTransferCount"];
                    }
                    catch { }
                    try
                    {
                        this.WriteTransferCount = (ulong)item["WriteTransferCount"];
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Base priority 8 is the Windows normal class and is shown as Normal; any other value is
        /// shown as its number.
        /// </summary>
        public string GetBasePriorityText()
        {
            if (this.BasePriority == 8)
                return "Normal";
            return this.BasePriority.ToString();
        }

        /// <summary>
        /// Finds the first -i token and returns its argument with slashes turned into backslashes
        /// and quotes removed. A quoted path keeps its spaces, so -i "C:/in dir/a.mp4" yields C:\in
        /// dir\a.mp4; without quotes only the next space-separated token is taken.
        /// </summary>
        public string GetInput()
        {
            if (string.IsNullOrEmpty(this.CommandLine))
                return "";
            string[] splitted = this.CommandLine.Split(' ');
            for (int i = 0; i < splitted.Length; i++)
            {
                if (splitted[i] == "-i")
                {
                    string rest = string.Join(" ", splitted, i + 1, splitted.Length - i - 1);
                    return (rest.StartsWith("\"") ? rest.Split('"')[1] : splitted[i + 1]).Replace("/", "\\").Replace("\"", "");
                }
            }
            return "";
        }

        /// <summary>
        /// Takes the last space-separated token of the command line, so only the text after the
        /// final space is returned.
        /// </summary>
        public string GetOutput()
        {
            if (string.IsNullOrEmpty(this.CommandLine))
                return "";
            string[] splitted = this.CommandLine.Split(' ');
            return splitted[splitted.Length - 1];
        }

        /// <summary>
        /// Extrapolates linearly from elapsed time: 60 s at 25 percent gives an expected 240 s in
        /// total and 180 s remaining. It returns zero at 0 percent and at 100 percent or more.
        /// </summary>
        public TimeSpan GetRemaining()
        {
            if (this.GetDone() >= 100)
                return new TimeSpan();
            if (this.GetDone() <= 0)
                return new TimeSpan();
            var expected = this.GetUpTime().TotalSeconds / this.GetDone() * 100;
            var remaining = expected - this.GetUpTime().TotalSeconds;
            return TimeSpan.FromSeconds(Math.Round(remaining));
        }

        /// <summary>
        /// An existing input file gives its length, and a concat: input gives the summed sizes of
        /// its |-separated parts that exist. Anything else gives 0, which makes GetDone report 0.
        /// </summary>
        public ulong GetInputSize()
        {
            var input = this.GetInput();
            if (input == "")
                return 0;
            else
                if (!System.IO.File.Exists(input))
            {
                if (input.StartsWith("concat:"))
                {
                    input = input.Replace("concat:", "");
                    string[] arr = input.Split('|');
                    ulong size = 0;
                    foreach (string path in arr)
                    {
                        if (System.IO.File.Exists(path))
                            size += (ulong)new System.IO.FileInfo(path).Length;
                    }
                    return size;
                }
                else
                    return 0;
            }
            else
                return (ulong)new System.IO.FileInfo(input).Length;
        }

        /// <summary>
        /// The rules are checked in order and the first match wins. Each check reparses the command
        /// line, and GetBgColor repeats the same conditions, so the two must change together.
        /// </summary>
        public string GetFfMpegType()
        {
            if (GetInput().Contains("VideoCdnUploadFile_") == true)
            {
                return "WebUpload";
            }
            else if (GetInput().StartsWith("w:\\UploadedVideo\\"))
            {
                return "WebUpload";
            }
            else if (GetOutput().EndsWith(".png"))
            {
                return "Obrazky";
            }
            else if ((GetOutput().StartsWith("t:\\temp\\")) && (GetInput().StartsWith("t:\\done\\")) && (GetOutput().EndsWith(".ts")))
            {
                return "Spojeni z vice casti";
            }
            else if ((GetInput().StartsWith("t:\\temp\\") || GetInput().StartsWith("concat")) && (GetOutput().StartsWith("t:\\done\\")))
            {
                return "Spojeni z vice casti";
            }
            else
                return "Unknown Type";
        }

        /// <summary>
        /// Returns the colour for the job type matched by the same rules as GetFfMpegType, or null
        /// when no rule matches.
        /// </summary>
        public Color? GetBgColor()
        {
            if (GetInput().Contains("VideoCdnUploadFile_") == true)
            {
                return Color.LightGreen;
            }
            else if (GetInput().StartsWith("w:\\UploadedVideo\\"))
            {
                return Color.LightGreen;
            }
            else if (GetOutput().EndsWith(".png"))
            {
                return Color.Yellow;
            }
            else if ((GetOutput().StartsWith("t:\\temp\\")) && (GetInput().StartsWith("t:\\done\\")) && (GetOutput().EndsWith(".ts")))
            {
                return Color.Bisque;
            }
            else if ((GetInput().StartsWith("t:\\temp\\") || GetInput().StartsWith("concat")) && (GetOutput().StartsWith("t:\\done\\")))
            {
                return Color.Bisque;
            }
            else
                return null;
        }
    }
}
