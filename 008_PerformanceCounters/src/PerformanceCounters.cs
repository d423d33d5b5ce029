/*
 * Samples the CPU and memory use of one process through Windows performance counters and reports
 * each sample as an event. Counter turns a process id into a "Process" category instance name with
 * Data.GetProcessInstanceName, which reads the "ID Process" value of each instance. If no name is
 * found, each later GetNextValue call retries the lookup instead of sampling. Callers subscribe to
 * CounterData and call GetNextValue repeatedly. Data also lists processes by exact name through a
 * WMI query.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;

namespace PerformanceCounters
{

    public class PerformanceCountersEventArgs : EventArgs
    {

        public int Cpu { get; set; }
        public ulong Memory { get; set; }
        public DateTime Received { get; set; }
    }

    public class Counter
    {

        void OnCounterData(PerformanceCountersEventArgs e)
        {
            // The event is raised with a null sender, so handlers can only tell counters apart by
            // what they captured when subscribing.
            CounterData?.Invoke(null, e);
        }

        public event EventHandler<PerformanceCountersEventArgs> CounterData;

        PerformanceCounter PerformanceCounterCpu { get; set; }
        PerformanceCounter PerformanceCounterMemory { get; set; }

        public uint ProcessId { get; set; }

        public Counter(uint processId)
        {

            ProcessId = processId;
            var start = DateTime.Now;
            var name = Data.GetProcessInstanceName(ProcessId);
            
            // Logs how long the instance lookup took, since it opens one counter for every running
            // process instance.
            Debug.WriteLine("Cteni PF ID: " + ProcessId + " - " + DateTime.Now.Subtract(start).TotalSeconds + " sec");

            if (name != null)
            {
                // Both counters are bound to the instance name found now; they are only created
                // when a matching instance exists.
                PerformanceCounterCpu = new PerformanceCounter("Process", "% Processor Time", name, true);
                PerformanceCounterMemory = new PerformanceCounter("Process", "Working set", name, true);
            }
           
        }

        public void GetNextValue()
        {
            if (PerformanceCounterCpu != null)
            {
                // Any exception while sampling, such as the instance vanishing after its process
                // exits, is swallowed, and no event is raised for that call.
                try
                {
                    // A newly created rate counter returns 0 on its first NextValue, so the first
                    // event after creation reports 0% CPU.
                    var cpuUsage = PerformanceCounterCpu.NextValue();
                    // "% Processor Time" adds up across all cores, so it is divided by the core
                    // count: 150 on 4 cores gives 37 after truncation.
                    var cpuValue = (int)(cpuUsage / Environment.ProcessorCount);

                    var memUsage = PerformanceCounterMemory.NextValue();
                    // Converts bytes to whole MiB, truncating: 52,428,800 bytes gives 50.
                    var memValue = (ulong)(memUsage / (1024 * 1024));

                    OnCounterData(new PerformanceCountersEventArgs
                    {
                        Cpu = cpuValue,
                        Received = DateTime.Now,
                        Memory = memValue
                    });
                }
                catch
                { }
            }
            else
            {
                // A retry only creates the counters, so the first sample comes on the call after a
                // successful lookup.
                var name = Data.GetProcessInstanceName(ProcessId);
                if (name != null)
                {
                    PerformanceCounterCpu = new PerformanceCounter("Process", "% Processor Time", name, true);
                    PerformanceCounterMemory = new PerformanceCounter("Process", "Working set", name, true);
                }
               
            }

        }

    }

    public static class Data
    {
        public static PerformanceCounter TryGetInstance(uint processId, string processName)
        {
            const string categoryName = "Process";
            const string counterName = "ID Process";
            PerformanceCounterCategory perfCounterCat = new PerformanceCounterCategory(categoryName);
            // The prefix match also takes numbered duplicates such as "name#1", and it may take
            // longer names too; the id comparison below filters them.
            var instances = perfCounterCat.GetInstanceNames().Where(inst => inst.StartsWith(processName)).ToArray();

            foreach (string instance in instances)
            {
                using (PerformanceCounter cnt = new PerformanceCounter(categoryName,
                       counterName,
                       instance, true))
                {
                    uint instanceProcessId;
                    // Reading can fail for a process that exited after the instance list was
                    // taken; that instance is skipped.
                    try { instanceProcessId = (uint)cnt.RawValue; } catch { continue; }
                    if (processId == instanceProcessId)
                    {
                        // A fresh counter is returned because cnt is disposed when the using block
                        // ends; the caller owns the new one.
                        return new PerformanceCounter(categoryName, counterName, instance, true);
                    }
                }
            }
            return null;
        }

        public class WmiProcess
        {
            public string CommandLine { get; set; }
            public string Caption { get; set; }
            public DateTime CreationDate { get; set; }
            public string ExecutablePath { get; set; }
            public string Name { get; set; }
            public uint ProcessId { get; set; }
        }

        public static List<WmiProcess> GetRunningProcesses(string appName)
        {
            // Doubles backslashes and escapes quotes so the name stays inside the WQL string
            // literal.
            var escapedName = appName?.Replace("\\", "\\\\").Replace("'", "\\'");
            string Query = $"select * from Win32_Process where Name='{escapedName}'";
            ManagementObjectSearcher mos = new ManagementObjectSearcher(Query);
            ManagementObjectCollection processes = mos.Get();

            var result = new List<WmiProcess>();

            foreach (ManagementObject p in processes)
            {
                var process = new WmiProcess();
                // Each property is read on its own, so a missing or null value leaves only that
                // field at its default and keeps the rest.
                try { process.Caption = p["Caption"].ToString(); } catch { }
                try { process.Name = p["Name"].ToString(); } catch { }
                try { process.CommandLine = p["CommandLine"].ToString(); } catch { }
                // WMI gives CreationDate as a DMTF datetime string, which needs this converter.
                try { process.CreationDate = ManagementDateTimeConverter.ToDateTime(p["CreationDate"].ToString()); } catch { }
                try { process.ExecutablePath = p["ExecutablePath"].ToString(); } catch { }
                try { process.ProcessId = uint.Parse(p["ProcessId"].ToString()); } catch { }
                result.Add(process);
                p.Dispose();
            }
            processes.Dispose();
            mos.Dispose();

            return result;
        }

        public static string GetProcessInstanceName(uint pid)
        {
            try
            {
                // Any failure while enumerating the category falls through to the null result, the
                // same as when no instance matches.
                PerformanceCounterCategory cat = new PerformanceCounterCategory("Process");

                string[] instances = cat.GetInstanceNames();
                foreach (string instance in instances)
                {
                    using (PerformanceCounter cnt = new PerformanceCounter("Process",
                           "ID Process", instance, true))
                    {
                        uint instanceProcessId;
                        try { instanceProcessId = (uint)cnt.RawValue; } catch { continue; }
                        if (instanceProcessId == pid)
                        {
                            return instance;
                        }
                    }
                }
            }
            catch {
               
            }
            return null;
        }
    }
}
