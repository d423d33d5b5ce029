/*
 * Wraps one Windows performance counter, picked by a name key, and keeps its latest reading as an
 * integer together with the name of the form control that shows it. The constructor writes start
 * and finish entries with elapsed seconds to Program.RunTimeInfo around InitCounter. InitCounter
 * maps the key to a counter: CPU of processes found by name or by command line, total CPU, disk
 * time or available memory. GetNextValue is polled. When no counter exists yet, it runs
 * InitCounter again, so a process that starts later is attached on a later poll.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

namespace BRIRIVEL.Encoder.Produkce.Classes.Performance
{
    //trida pocitadel zatize
    public class Counter
    {
        /// <summary>
        /// Null until InitCounter finds a source. GetNextValue treats null as a cue to repeat the
        /// lookup instead of reading.
        /// </summary>
        public PerformanceCounter PerformanceCounter { get; set; } //zatez

        public string CounterName { get; set; } //jmeno puvodniho pocitadle
        public DateTime Measured { get; set; } //cas nameřená   
        /// <summary>
        /// Latest reading, truncated to int. It is -1 after a failed read.
        /// </summary>
        public int Value { get; set; } //zatěž
        /// <summary>
        /// Set only by the "Grafika" key, when the vMix and vMix64 processes together do not number
        /// exactly one. It is cleared to null when exactly one is found.
        /// </summary>
        public string Error { get; set; } //chyba - např velký rozdíl ve verzích vMixu
        /// <summary>
        /// Holds the name of the form control, not the control itself. It stays null for "NetOut".
        /// </summary>
        public string TextBoxControl { get; set; } //controla ve formu v ktere se zatěž ukazuje    
        /// <summary>
        /// Can run many times on one instance through GetNextValue, so each branch overwrites
        /// fields rather than adding to them. An unknown key throws NotImplementedException, which
        /// also escapes the constructor.
        /// </summary>
        private void InitCounter(string counterName)
        {
            switch (counterName)
            {
                case "Encoder":
                    // The trailing true opens the counter read-only. The instance is matched by
                    // process name.
                    PerformanceCounter = new PerformanceCounter("Process", "% Processor Time", "BRIRIVEL Encoder 2", true);
                    TextBoxControl = "TextBoxEncoderCpu";
                    break;
                case "Disk":
                    PerformanceCounter = new PerformanceCounter("PhysicalDisk", "% Disk Time", "_Total");
                    TextBoxControl = "TextBoxDisk";
                    break;
                case "RAM":
                    PerformanceCounter = new PerformanceCounter("Memory", "Available MBytes");
                    TextBoxControl = "TextBoxRAM";
                    break;
                // No counter is created, so PerformanceCounter stays null and every poll comes
                // back to this empty branch.
                case "NetOut":
                    break;
                case "Grafika":
                    TextBoxControl = "TextBoxVMixCpu";
                    DateTime started = DateTime.Now;

                    // Logs its own timing nested inside the constructor's entries, so the time
                    // spent on the two process lookups is reported separately.
                    Program.RunTimeInfo.Add(new RunTimeInfo { Reported = DateTime.Now.TimeOfDay, Module = "InitCounter", Part = "Grafika", Info = "Started" });
                    Process[] localByName32 = Process.GetProcessesByName("vMix");
                    Process[] localByName64 = Process.GetProcessesByName("vMix64");
                    // Attaches only when exactly one of the two process names is running. For
                    // example, one vMix64 and no vMix gives 0+1=1 and picks localByName64[0]. Two
                    // instances of either name leave the counter unset and fill Error.
                    if (localByName32.Count() + localByName64.Count() == 1)
                    {
                        Process localByName = localByName32.Count() == 1 ? localByName32[0] : localByName64[0];
                        PerformanceCounter = new PerformanceCounter("Process", "% Processor Time",
                            localByName.ProcessName, true);

                        Error = null;
                    }
                    else
                    {
                        Error = "vMix 32 bit spusteno: " + localByName32.Count().ToString() + "x";
                        Error += ",vMix 64 bit spusteno: " + localByName64.Count().ToString() + "x";
                    }
                    Program.RunTimeInfo.Add(new RunTimeInfo { Reported = DateTime.Now.TimeOfDay, Module = "InitCounter", Part = "Grafika", Info = "Finished (" + Math.Round(DateTime.Now.Subtract(started).TotalSeconds, 4) + " s)" });
                    break;
                case "Pocitac":
                    TextBoxControl = "TextBoxComputerCpu";
                    try
                    {
                        // A failure here is swallowed and the counter stays null, so later polls
                        // try again.
                        PerformanceCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                    }
                    catch
                    {
                        //vyjímka u starší verze Windows NT 6.1
                        
                    }

                    break;
                case "Zaznam":
                    TextBoxControl = "TextBoxRecordCpu";
                    //zjisti instance counteru
                    List<Data.WmiProcess> processes = Data.GetRunningFfMpeg();
                    foreach (Data.WmiProcess process in processes)
                    {
                        string commandLine = process.CommandLine;
                        if (commandLine != null)
                        {
                            // A process from Data.GetRunningFfMpeg counts as recording when its
                            // command line contains the named-pipe input prefix. If several match,
                            // the last one in the list wins, because each overwrites
                            // PerformanceCounter.
                            if (commandLine.Contains(@"-i \\.\pipe\"))
                            {
                                // Turns the process id into the counter instance name. A null
                                // result skips this process.
                                string name = Data.GetProcessInstanceName(process.ProcessId);
                                if (name != null)
                                    PerformanceCounter = new PerformanceCounter("Process", "% Processor Time", name,
                                        true);
                            }
                        }
                    }

                    break;
                case "Streaming":
                    TextBoxControl = "TextBoxStreamingCpu";
                    //zjisti instance counteru
                    List<Data.WmiProcess> processes2 = Data.GetRunningFfMpeg();
                    foreach (Data.WmiProcess process in processes2)
                    {
                        string commandLine = process.CommandLine;
                        // A process counts as streaming when its command line names one of three
                        // fixed ingest hosts on port 1935. As above, the last match is kept.
                        if (commandLine != null
                            && (commandLine.Contains("ingest.stream.example:1935")
                            || commandLine.Contains("ingest-1.stream.example:1935")
                            || commandLine.Contains("ingest-2.stream.example:1935")))
                        {
                            string name = Data.GetProcessInstanceName(process.ProcessId);
                            if (name != null)
                                PerformanceCounter = new PerformanceCounter("Process", "% Processor Time", name, true);
                        }
                    }

                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Error is cleared before InitCounter, so only this call decides it. CounterName must be
        /// set here because GetNextValue uses it both for scaling and for re-initialising.
        /// </summary>
        public Counter(string counterName)
        {
            Program.RunTimeInfo.Add(new RunTimeInfo { Reported = DateTime.Now.TimeOfDay, Module = "InitCounter", Part = counterName, Info = "Started" });
            Error = null;
            CounterName = counterName;
            //std init
            DateTime started = DateTime.Now;
            InitCounter(counterName);
            Program.RunTimeInfo.Add(new RunTimeInfo { Reported = DateTime.Now.TimeOfDay, Module = "InitCounter", Part = counterName, Info = "Finished (" + Math.Round(DateTime.Now.Subtract(started).TotalSeconds, 4) + " s)" });
        }

        #region CPU PerformanceCounter, Disk PerformanceCounter, RAM PerformanceCounter
        /// <summary>
        /// Meant to be polled. A missing counter triggers a new lookup, and in that round Value and
        /// Measured keep their old values.
        /// </summary>
        public void GetNextValue()
        {
            if (PerformanceCounter != null)
            {
                try
                {
                    float val = PerformanceCounter.NextValue();
                    // Machine-wide keys are stored as read. Per-process CPU can exceed 100 on
                    // multi-core machines, so those keys are divided by the core count: 400 on 8
                    // cores gives 50. The cast truncates, so 49.9 becomes 49.
                    int value = (CounterName == "Pocitac" || CounterName == "RAM" || CounterName == "Disk" || CounterName == "NetOut")
                        ? (int) val
                        : (int) (val/Environment.ProcessorCount);
                    this.Value = value;
                    this.Measured = System.DateTime.Now;
                }
                catch
                {
                    // Any read failure is reported as -1, while Measured keeps the time of the
                    // last good read.
                    this.Value = -1;
                }
            }
            else
            {
                InitCounter(CounterName);
            }
        }
        #endregion
    }
}
