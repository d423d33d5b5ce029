/*
 * Holds one GPU's name, driver version string and optional driver date, all set through the
 * constructor; an unknown date stays null.
 */
using System;

namespace FFMpeg.NvidiaInfoProvider
{
    // Jednoduchý model pro výstup grafických karet a ovladačů
    public class NvidiaDriverInfo
    {
        public string GpuName { get; set; }
        public string DriverVersion { get; set; }
        public DateTime? DriverDate { get; set; }

        public NvidiaDriverInfo(string gpuName, string driverVersion, DateTime? driverDate)
        {
            GpuName = gpuName;
            DriverVersion = driverVersion;
            DriverDate = driverDate;
        }
    }
}
