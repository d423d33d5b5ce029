/*
 * Lists NVIDIA display driver details as NvidiaDriverInfo records. It reads the local machine
 * registry first and, when that throws or finds nothing, queries the WMI class
 * Win32_VideoController. GetNvidiaDrivers is the only public entry point; the two private readers
 * share no state and each builds its own list. Registry errors are swallowed, while WMI errors
 * reach the caller wrapped in InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management;
using Microsoft.Win32;

namespace FFMpeg.NvidiaInfoProvider
{
    public class NvidiaHardwareService
    {
        /// <summary>
        /// Registry results are returned only when at least one NVIDIA entry was found; an empty
        /// list falls through to WMI, so a caller gets an empty list only when WMI also matches
        /// nothing.
        /// </summary>
        public List<NvidiaDriverInfo> GetNvidiaDrivers()
        {
            // 1. Pokus o Registr (rychlý a nejspolehlivější v rámci přímé instalace)
            try
            {
                var registryDrivers = GetDriversFromRegistry();
                if (registryDrivers.Count > 0)
                {
                    return registryDrivers;
                }
            }
            catch
            {
                // Pokud selže registr, zkusíme WMI (např. oprávnění nebo chybějící klíč)
            }

            // 2. Fallback na WMI s ošetřením chyby
            return GetDriversFromWmiWithFallback();
        }

        private List<NvidiaDriverInfo> GetDriversFromRegistry()
        {
            var drivers = new List<NvidiaDriverInfo>();
            string baseKeyPath = @"SYSTEM\CurrentControlSet\Control\Class\{4d36e968-e325-11ce-bfc1-08002be10318}";

            // A missing key gives an empty list, which sends GetNvidiaDrivers on to WMI.
            using (RegistryKey baseKey = Registry.LocalMachine.OpenSubKey(baseKeyPath))
            {
                if (baseKey == null) return drivers;

                foreach (string subKeyName in baseKey.GetSubKeyNames())
                {
                    // Keeps only four-character subkey names such as "0000" and skips any other
                    // entries under the class key.
                    if (subKeyName.Length != 4) continue;

                    using (RegistryKey subKey = baseKey.OpenSubKey(subKeyName))
                    {
                        if (subKey == null) continue;

                        string driverProvider = subKey.GetValue("ProviderName")?.ToString();
                        // Matches "NVIDIA" case-insensitively anywhere in the provider name, so
                        // "nvidia corporation" also qualifies; entries without a ProviderName
                        // value are skipped.
                        if (driverProvider != null && driverProvider.IndexOf("NVIDIA", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            string name = subKey.GetValue("DriverDesc")?.ToString() ?? "NVIDIA Graphics Card";
                            string version = subKey.GetValue("DriverVersion")?.ToString() ?? "Neznámá verze";
                            string dateRaw = subKey.GetValue("DriverDate")?.ToString();

                            DateTime? driverDate = null;
                            // Registry často ukládají datum v MM-dd-yyyy nebo US-frindly
                            string[] formats = { "MM-dd-yyyy", "yyyy-MM-dd", "yyyy/MM/dd", "M-d-yyyy" };
                            // Each format is tried in turn against the whole string; a missing or
                            // unmatched value leaves the date null but still adds the entry.
                            if (!string.IsNullOrEmpty(dateRaw) && DateTime.TryParseExact(dateRaw, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsedDate))
                            {
                                driverDate = parsedDate;
                            }

                            drivers.Add(new NvidiaDriverInfo(name, version, driverDate));
                        }
                    }
                }
            }
            return drivers;
        }

        private List<NvidiaDriverInfo> GetDriversFromWmiWithFallback()
        {
            var drivers = new List<NvidiaDriverInfo>();
            string query = "SELECT Name, DriverVersion, DriverDate FROM Win32_VideoController WHERE Manufacturer LIKE '%NVIDIA%'";

            try
            {
                using (var searcher = new ManagementObjectSearcher(query))
                using (var results = searcher.Get())
                {
                    // Every controller the query returns becomes one entry, with placeholder text
                    // substituted for a missing name or version.
                    foreach (ManagementObject videoController in results)
                    {
                        string name = videoController["Name"] != null ? videoController["Name"].ToString() : "Neznámá karta";
                        string version = videoController["DriverVersion"] != null ? videoController["DriverVersion"].ToString() : "Neznámá verze";

                        DateTime? driverDate = null;
                        var rawDate = videoController["DriverDate"];
                        // WMI reports DriverDate in CIM datetime form, whose first eight
                        // characters are year, month and day; a value shorter than eight
                        // characters leaves the date null.
                        if (rawDate != null && rawDate.ToString().Length >= 8)
                        {
                            string raw = rawDate.ToString();
                            // A non-numeric or out-of-range component throws here, and the catch
                            // below turns that into an InvalidOperationException for the whole
                            // query, discarding controllers already read.
                            int y = int.Parse(raw.Substring(0, 4));
                            int m = int.Parse(raw.Substring(4, 2));
                            int d = int.Parse(raw.Substring(6, 2));
                            driverDate = new DateTime(y, m, d);
                        }

                        drivers.Add(new NvidiaDriverInfo(name, version, driverDate));
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure, including date parsing errors, keeps the original as
                // InnerException, and names its type in a message pointing to the winmgmt service.
                throw new InvalidOperationException(
                    $"Kritická chyba: Nelze přistoupit k informacím o hardwaru. " +
                    $"Důvod: {ex.Message} (Typ výjimky: {ex.GetType().Name}). " +
                    $"Ujistěte se, že služba 'Windows Management Instrumentation' (winmgmt) v systému běží.",
                    ex);
            }

            return drivers;
        }
    }
}
