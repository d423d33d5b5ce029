/*
 * Asks the installed NVIDIA driver for the highest NVENC encoder API version it supports. It loads
 * the driver's encoder DLL at run time through kernel32, looks up one exported function, calls it
 * through a Cdecl delegate and then frees the library. GetApiVersion reports the outcome in an
 * ApiVersion object rather than throwing. Status 0 means Version is set, and a negative value
 * marks the step that failed, with a Czech message in Error.
 */
using System;
using System.Runtime.InteropServices;

namespace FFMpeg.Helper
{
    public static class NVidiaEnc
    {
        #region Načítání ovladače (DLL)
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        /// <summary>
        /// GetProcAddress exists only with an ANSI name, so ExactSpelling stops the marshaller from
        /// searching for an A or W suffixed variant.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);
        #endregion

        #region Ovládání File System redirecť (32/64 bit)
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr ptr);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr ptr);
        #endregion


        #region Definice funkcí a struktur
        /// <summary>
        /// Filled by GetApiVersion. Status starts at -1 and is overwritten by whichever step
        /// finishes or fails.
        /// </summary>
        public class ApiVersion
        {
            public Version Version { get; set; }
            public string Error { get; set; }
            public int Status { get; set; }
            public bool Is64BitProcess { get; set; }
            public string ProcessorArchitecture { get; set; }
            public string DllName { get; set; }
            public string DriverVersion { get; set; }
            public string DriverVersionError { get; set; }
        }

        /// <summary>
        /// The function writes the packed version to the out parameter and returns a status, where
        /// 0 means success as tested below.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int NvEncodeAPIGetMaxSupportedVersionDelegate(out uint version);
        #endregion

        public static ApiVersion GetApiVersion()
        {
            // A process can only load a DLL of its own bitness, so the DLL name follows
            // Environment.Is64BitProcess. PROCESSOR_ARCHITECTURE is only recorded and plays no
            // part in the choice.
            var result = new ApiVersion
            {
                Status = -1,
                Is64BitProcess = Environment.Is64BitProcess,
                DllName = Environment.Is64BitProcess ? "nvEncodeAPI64.dll" : "nvEncodeAPI.dll",
                ProcessorArchitecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE")
            };

            IntPtr hModule = LoadLibrary(result.DllName);
            // A zero handle means the DLL could not be loaded, and the return comes before the
            // try, so FreeLibrary is never given a zero handle.
            if (hModule == IntPtr.Zero)
            {
                result.Status = -2;
                result.Error = $"Chyba: Nepodařilo se načíst {result.DllName}. Ovladač NVIDIA pravděpodobně chybí.";
                return result;
            }

            try
            {
                IntPtr procAddress = GetProcAddress(hModule, "NvEncodeAPIGetMaxSupportedVersion");
                if (procAddress == IntPtr.Zero)
                {
                    result.Status = -2;
                    result.Error = "Chyba: V knihovně nebyla nalezena požadovaná funkce.";
                    return result;
                }

                var function = Marshal.GetDelegateForFunctionPointer<NvEncodeAPIGetMaxSupportedVersionDelegate>(procAddress);
                uint version = 0;
                int status = function(out version);

                if (status == 0)
                {
                    // The minor number sits in the low four bits and the major number above them;
                    // for example 0xC1 (193) gives major 12, minor 1.
                    uint major = version >> 4;
                    uint minor = version & 0xf;
                    result.Status = 0;
                    result.Version = new Version((int)major, (int)minor, 0, 0);
                }
                else
                {
                    result.Status = -3;
                    result.Error = $"NVENC API vrátilo chybu: {status}";
                }
            }
            catch (Exception ex)
            {
                result.Status = -4;
                result.Error = $"Došlo k neočekávané chybě: {ex.Message}";
            }
            finally
            {
                // Runs after every outcome inside the try, including the early return for a
                // missing function, so the loaded module is always released.
                FreeLibrary(hModule);
            }
            return result;
        }
    }
}
