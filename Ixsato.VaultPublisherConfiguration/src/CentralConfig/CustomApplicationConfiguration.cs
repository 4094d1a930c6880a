/*
 * Describes an external application run as part of a custom process: its path, its parameters, the
 * process stage it belongs to and the event that starts it. It starts enabled and tied to
 * AfterCopiedToTargetFolder. ApplicationExtension is derived from the path.
 */
using Autodesk.Connectivity.WebServices;
using System;
using System.IO;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class CustomApplicationConfiguration : ICloneable
    {
        public CustomApplicationConfiguration()
        {
            Id = 0;
            Enable = true;

            ApplicationPath = string.Empty;
            Parameters = string.Empty;

            ProcessType = CustomProcessTypes.NA;

            CustomProcessEventType = CustomProcessEventTypes.AfterCopiedToTargetFolder;
        }

        public int Id { get; set; }

        public bool Enable { get; set; }

        public CustomProcessEventTypes CustomProcessEventType { get; set; }

        public CustomProcessTypes ProcessType { get; set; }

        public string ApplicationPath { get; set; }

        public string Parameters { get; set; }

        /// <summary>
        /// Lowercases the path before taking its extension, so "C:\Tools\Run.EXE" gives ".exe"; a
        /// null, empty or whitespace path gives an empty string.
        /// </summary>
        public string ApplicationExtension
        {
            get
            {
                var ext = string.Empty;
                if (!string.IsNullOrWhiteSpace(ApplicationPath))
                    ext = Path.GetExtension(ApplicationPath.ToLower());

                return ext;
            }
        }

        public object Clone()
        {
            // Shallow copy; every member is a string or value type, so the clone stands on its
            // own.
            var clone = MemberwiseClone();
            return clone;
        }

    }
}
