/*
 * Holds a component's server URL, file name, description, install flag and extraction folder,
 * resolved under the application's startup directory.
 */
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Common
{
    public class ExternalComponent
    {
        public string ServerUrl { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public string ExtractToDir { get; set; }
        
        /// <summary>
        /// Joins StartupPath and ExtractToDir with a backslash; a null ExtractToDir leaves a
        /// trailing backslash.
        /// </summary>
        public string GetExtractDir()
        {
            return $"{Application.StartupPath}\\{ExtractToDir}";
        }

        public bool IsInstalled { get; set; }
    }
}
