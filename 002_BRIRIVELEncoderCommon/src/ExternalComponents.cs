/*
 * Tracks which downloadable archives from a fixed catalog are recorded as installed, using an XML
 * file under the application's Config folder. GetInstalledComponents reads that file once and
 * keeps the list in a static field. GetComponentsToInstall subtracts that list from the catalog,
 * matching by file name. SaveInstalledComponents appends entries to the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BRIRIVEL.Encoder.Common
{
    public static class ExternalComponents
    {
        /// <summary>
        /// Cached result of the first load that finds the file. It stays null while the file is
        /// missing, so every call until then checks the disk again.
        /// </summary>
        private static List<ExternalComponent> installedComponents;

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely. Every catalog entry
        /// extracts into the same FfMpeg folder.
        /// </summary>
        public static List<ExternalComponent> GetAvaiableExternalComponents()
        {
            List<ExternalComponent> listOfExternalComponents = new List<ExternalComponent>();
            listOfExternalComponents.Add(new ExternalComponent() { FileName = "ffmpeg-7.1-essentials_build.zip", ExtractToDir = @"FfMpeg\", ServerUrl = "https://components.example/Encoder/Components/ffmpeg-7.1-essentials_build.zip", Description = "ffmpeg-7.1-essentials_build" });
            listOfExternalComponents.Add(new ExternalComponent() { FileName = "ffmpeg-8.0.1-essentials_build.zip", ExtractToDir = @"FfMpeg\", ServerUrl = "https://components.example/Encoder/Components/ffmpeg-8.0.1-essentials_build.zip", Description = "ffmpeg-8.0.1-essentials_build" });
            listOfExternalComponents.Add(new ExternalComponent() { FileName = "ffmpeg-8.1.2-essentials_build.zip", ExtractToDir = @"FfMpeg\", ServerUrl = "https://components.example/Encoder/Components/ffmpeg-8.1.2-essentials_build.zip", Description = "ffmpeg-8.1.2-essentials_build" });
            listOfExternalComponents.Add(new ExternalComponent() { FileName = "ffmpeg-4.4-N-101785-gdc91b913b6-win64-static.zip", ExtractToDir = @"FfMpeg\", ServerUrl = "https://components.example/Encoder/Components/ffmpeg-4.4-N-101785-gdc91b913b6-win64-static.zip", Description = "ffmpeg-4.4-N-101785-gdc91b913b6-win64-static" });
            return listOfExternalComponents;
        }

        public static List<ExternalComponent> GetInstalledComponents()
        {
            // Returns the cached instance itself, so changes a caller makes to it also change what
            // later calls see.
            if (installedComponents != null)
                return installedComponents;

            List<ExternalComponent> listOfinstalledExternalComponents = new List<ExternalComponent>();
            var filePath = AppDomain.CurrentDomain.BaseDirectory + "\\Config\\Components.xml";
            if (!File.Exists(filePath))
            {
                // This empty list is not cached, so a file created later is still picked up.
                return listOfinstalledExternalComponents;
            }
            XDocument document = XDocument.Load(filePath);
            var components = document.Root.Elements("Component");
            foreach (var component in components)
            {
                // The element's text becomes the description. If an element lacks FileName,
                // ExtractToDir or ServerUrl, reading it throws and the whole load fails. The
                // Installed attribute written on save is not read back.
                ExternalComponent item = new ExternalComponent()
                {
                    Description = component.Value,
                    FileName = component.Attribute("FileName").Value,
                    ExtractToDir = component.Attribute("ExtractToDir").Value,
                    ServerUrl = component.Attribute("ServerUrl").Value
                };
                listOfinstalledExternalComponents.Add(item);
            }

            installedComponents = listOfinstalledExternalComponents;
            return listOfinstalledExternalComponents;
        }

        [Obsolete]
        public static void AddInstalledComponents(ExternalComponent externalComponent)
        {
            // When the file was missing, this uncached empty list becomes the cache at this point.
            installedComponents = GetInstalledComponents();
            installedComponents.Add(externalComponent);
            // Only entries whose FileName is not already in the file get written, so earlier
            // entries are not appended again.
            SaveInstalledComponents(installedComponents);
        }

        public static List<ExternalComponent> GetComponentsToInstall()
        {
            List<ExternalComponent> toInstall = new List<ExternalComponent>();
            List<ExternalComponent> installed = GetInstalledComponents();
            var avaiableExternalComponents = GetAvaiableExternalComponents();
            foreach (ExternalComponent item in avaiableExternalComponents)
            {
                // Matching is by exact, case-sensitive FileName only. If the file records "a.zip",
                // the catalog entry "a.zip" is skipped even when its URL differs, while "A.zip" is
                // still listed.
                if (installed.Find(p => p.FileName == item.FileName) == null)
                {
                    toInstall.Add(item);
                }
            }

            return toInstall;
        }

        /// <summary>
        /// Entries are only ever added, never removed or updated, and the static cache is not
        /// refreshed here. The Config folder is not created, so Save fails if it does not exist.
        /// </summary>
        public static void SaveInstalledComponents(List<ExternalComponent> externalComponents)
        {
            var filePath = AppDomain.CurrentDomain.BaseDirectory + "\\Config\\Components.xml";
            XDocument document;
            if (!File.Exists(filePath))
            {
                document = new XDocument();
                document.Add(new XElement("Components"));
            }
            else
                document = XDocument.Load(filePath);

            foreach (var component in externalComponents)
            {
                // The file is checked as it grows, so a FileName repeated within the passed list
                // is written only once.
                if (document.Root.Elements("Component").Any(p => (string)p.Attribute("FileName") == component.FileName))
                    continue;
                XElement element = new XElement("Component");
                element.SetAttributeValue("FileName", component.FileName);
                element.SetAttributeValue("ExtractToDir", component.ExtractToDir);
                element.SetAttributeValue("ServerUrl", component.ServerUrl);
                element.SetValue(component.Description);
                // Records the local time of the save, not of the extraction.
                element.SetAttributeValue("Installed", DateTime.Now);
                document.Root.Add(element);
            }

            document.Save(filePath);
        }
    }
}
