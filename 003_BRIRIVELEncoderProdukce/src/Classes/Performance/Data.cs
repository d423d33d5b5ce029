/*
 * Collects system and process information through Windows performance counters and WMI. GetData
 * replaces the shared Counters list. TryGetInstance and GetProcessInstanceName map a process id to
 * its Process-category counter instance by reading each candidate's "ID Process" value.
 * GetTotalMemory and GetRunningFfMpeg query WMI classes and turn the results into plain values or
 * WmiProcess objects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;

namespace BRIRIVEL.Encoder.Produkce.Classes.Performance
{
    public static class Data
    {
        public static List<Counter> Counters { get; set; }

        /// <summary>
        /// Each call discards the previous list and stores a new one holding a single counter,
        /// which is also returned.
        /// </summary>
        public static List<Counter> GetData()
        {
            Counters = new List<Counter> { new Counter("Pocitac") };

            return Counters;
        }

        public static PerformanceCounter TryGetInstance(uint processId, string processName)
        {
            const string category = "Process";
            const string counter = "ID Process";
            var counterCategory = new PerformanceCounterCategory(category);

            // Process instance names are the executable name without its extension, with "#1",
            // "#2" and so on added for duplicates, so a prefix match gathers all processes that
            // share a name.
            var instances = counterCategory.GetInstanceNames()
                .Where(inst => inst.StartsWith(processName))
                .ToArray();

            foreach (var instance in instances)
            {
                var cnt = new PerformanceCounter(category, counter, instance, true);
                // Counters that don't match are disposed at once. The matching one is returned
                // still open, so the caller owns it and must dispose it; null means no instance
                // had that id.
                if (processId != (uint)cnt.RawValue)
                {
                    cnt.Dispose();
                    continue;
                }
                return cnt;
            }
            return null;
        }
        public static int? GetTotalMemory()
        {
            int? mem = null;
            try
            {
                var winQuery = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                var searcher = new ManagementObjectSearcher(winQuery);
                var results = searcher.Get();

                // If the query yields several objects, the last one's value is kept. WMI reports
                // TotalVisibleMemorySize in kilobytes.
                foreach (ManagementObject item in results)
                {
                    mem = item["TotalVisibleMemorySize"].ToInteger();
                }
                results.Dispose();
                searcher.Dispose();

                return mem;
            }
            catch
            {
                // Any WMI failure is returned as null rather than thrown.
                return null;
            }
        }

        public static List<WmiProcess> GetRunningFfMpeg()
        {
            var query = string.Format("select * from Win32_Process where Name='{0}'", "ffmpeg.exe");
            var searcher = new ManagementObjectSearcher(query);
            var processList = searcher.Get();

            var processes = new List<WmiProcess>();

            foreach (ManagementObject mo in processList)
            {
                var proc = new WmiProcess();
                // Each property is read in its own try, so a missing or null value leaves that
                // property at its default and the process is still added.
                try
                {
                    proc.Caption = mo["Caption"].ToString();
                }
                catch { }
                try
                {
                    proc.Name = mo["Name"].ToString();
                }
                catch { }
                try
                {
                    proc.CommandLine = mo["CommandLine"].ToString();
                }
                catch { }
                try
                {
                    // WMI dates are DMTF strings and are converted here to DateTime.
                    proc.CreationDate = ManagementDateTimeConverter.ToDateTime(mo["CreationDate"].ToString());
                }
                catch { }
                try
                {
                    proc.ExecutablePath = mo["ExecutablePath"].ToString();
                }
                catch { }
                try
                {
                    proc.ProcessId = uint.Parse(mo["ProcessId"].ToString());
                }
                catch { }

                processes.Add(proc);
            }
            processList.Dispose();
            searcher.Dispose();
            return processes;
        }

        public static string GetProcessInstanceName(uint pid)
        {
            try
            {
                var category = new PerformanceCounterCategory("Process");

                var instances = category.GetInstanceNames();
                // Every instance in the category is opened until one reports the requested id. The
                // using block disposes each counter, the match included, since only its name is
                // returned.
                foreach (var instance in instances)
                {
                    using (var cnt = new PerformanceCounter("Process", "ID Process", instance, true))
                    {
                        var instanceProcessId = (uint)cnt.RawValue;
                        if (instanceProcessId == pid)
                        {
                            return instance;
                        }
                    }
                }
            }
            catch { }
            // Errors while enumerating and an id with no instance both yield null.
            return null;
        }

        /// <summary>
        /// Holds the fields read from one Win32_Process object; fields that failed to read keep
        /// their defaults, such as 0 for ProcessId.
        /// </summary>
        public class WmiProcess
        {
            public string CommandLine { get; set; }

            public string Caption { get; set; }

            public DateTime CreationDate { get; set; }

            public string ExecutablePath { get; set; }

            public string Name { get; set; }

            public uint ProcessId { get; set; }
        }
    }
}
