/*
 * Holds the AutoCAD DWG/DXF version chosen for export, starting at am2018 when constructed; Clone
 * copies it field by field, so the copy keeps the same version.
 */
using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class AutoCadDwgDxfVersionConfiguration : ICloneable
    {
        /// <summary>
        /// Assigned AutoCad DWG/DXF version
        /// </summary>
        public AutoCadDwgSupportVersions TargetAutoCadDwgVersion { get; set; }

        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }

        public AutoCadDwgDxfVersionConfiguration()
        {
            TargetAutoCadDwgVersion = AutoCadDwgSupportVersions.am2018;
        }
    }
}
