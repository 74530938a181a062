/*
 * Describes a module by its ids, name, path, version, category, protocols, and the data types it
 * can make and show.
 */
using System;
using System.Collections.Generic;

namespace MiraLio
{
    public class EltetraModule
    {
        /// <summary>
        /// Lists start as null; assign them before adding items.
        /// </summary>
        public List<EltetraDataType> CanMake { get; set; }
        public List<EltetraDataType> CanShow { get; set; }
        public EltetraModuleCategory Category { get; set; }
        public string ClassId { get; set; }

        public string IMCServer { get; set; }

        public int ModuleId { get; set; }
        public string Name { get; set; }

        public string Path { get; set; }

        public string ProgId { get; set; }

        public List<EltetraProtocol> Protocols { get; set; }

        public string Version { get; set; }
    }
}
