// Stand-in for the maker's module-registration library, which can't be had here: the members
// TelsaVex calls, done through the Noah client interface.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Privevex.Noah.ClientIF;
using Stubs;

namespace Privevex.Noah.Modules
{
    public class Registration : IDisposable
    {
        private readonly IClientCore _client = NoahServer.GetClientCore();
        private readonly int _instanceId;

        public Registration()
        {
            _client.Initialize(null, "localhost", null, NoahAppType.Module, null,
                (uint)Process.GetCurrentProcess().SessionId, Environment.UserName,
                Assembly.GetEntryAssembly().Location, out _instanceId);
        }

        public bool RegisterModule(RegistrationData data)
        {
            return _client.RegisterModule4(_instanceId, data.ManufacturerId, data.ManufacturerModuleId, null,
                data.ModuleName, null, data.ModuleCategory, data.ExePath, data.ButtonDLLPath, data.HelpPath,
                data.PrintHandler, data.Show, Describe(data.ActionMake), Describe(data.ActionShow), data.Protocols,
                data.ModuleAlias?.Select(a => _client.IManufacModulIdsCreate(_instanceId, a.ManufacturerId, a.ModuleId)).ToList(),
                data.IMCServer, data.UninstallCmd);
        }

        public bool UnRegisterModule(int manufacturerId, int manufacturerModuleId)
        {
            return _client.UnregisterModule(_instanceId, manufacturerId, manufacturerModuleId);
        }

        public void Dispose()
        {
            _client.Uninitialize(_instanceId);
        }

        private List<IDataDescr> Describe(List<DataType> dataTypes)
        {
            return dataTypes?.Select(d => _client.IDataDescrCreate(_instanceId, d.DataTypeCode, d.DataFmtStd)).ToList();
        }

        public class RegistrationData : IDisposable
        {
            public string ModuleName { get; set; }
            public int ModuleCategory { get; set; }
            public string ExePath { get; set; }
            public int ManufacturerId { get; set; }
            public int ManufacturerModuleId { get; set; }
            public string ButtonDLLPath { get; set; }
            public string HelpPath { get; set; }
            public string PrintHandler { get; set; }
            public bool Show { get; set; }
            public List<DataType> ActionMake { get; set; }
            public List<DataType> ActionShow { get; set; }
            public List<IProtocol> Protocols { get; set; }
            public List<ModuleAlias> ModuleAlias { get; set; }
            public string IMCServer { get; set; }
            public string UninstallCmd { get; set; }

            public void Dispose()
            {
            }
        }

        public class DataType
        {
            public short DataTypeCode { get; set; }
            public short DataFmtStd { get; set; }
        }

        public class ModuleAlias
        {
            public short ManufacturerId { get; set; }
            public short ModuleId { get; set; }
        }
    }
}
