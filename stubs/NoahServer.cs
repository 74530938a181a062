// Stand-in for the Noah server, a host that can't be had here. It hands out an IClientCore that
// answers only the members this program calls and keeps its state in NoahServer.xml under the
// temp folder; any other call throws NotSupportedException.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml.Linq;
using Privevex.Noah.ClientIF;

namespace Stubs
{
    public static class NoahServer
    {
        private static string StatePath => Path.Combine(Path.GetTempPath(), "NoahServer.xml");

        public static IClientCore GetClientCore()
        {
            return StandIn<IClientCore>.Create(Answer);
        }

        private static object Answer(IMethodCallMessage call, object[] args)
        {
            XDocument state = File.Exists(StatePath) ? XDocument.Load(StatePath) : new XDocument(new XElement("NoahServer"));
            object result = null;
            switch (call.MethodName)
            {
                case "Initialize":
                    int instanceId = state.Root.Elements("Connection").Select(c => (int)c.Attribute("Id")).DefaultIfEmpty().Max() + 1;
                    state.Root.Add(new XElement("Connection", new XAttribute("Id", instanceId),
                        new XAttribute("WinUserName", args[6] ?? ""), new XAttribute("FullAppPath", args[7] ?? "")));
                    args[8] = instanceId;
                    break;
                case "Uninitialize":
                    state.Root.Elements("Connection").Where(c => (int)c.Attribute("Id") == (int)args[0]).Remove();
                    break;
                case "IDataDescrCreate":
                    return StandIn<IDataDescr>.Create((c, a) => c.MethodName == "DataType" ? args[1] : args[2]);
                case "IManufacModulIdsCreate":
                    return StandIn<IManufacModulIds>.Create((c, a) => c.MethodName == "ManufactureID" ? args[1] : args[2]);
                case "RegisterModule4":
                    int moduleId = ModuleId(args);
                    Module(state, moduleId).Remove();
                    var module = new XElement("Module", new XAttribute("Id", moduleId));
                    for (int i = 1; i < args.Length; i++)
                        module.Add(Field(call.GetArgName(i), args[i], (int)args[0]));
                    state.Root.Add(module);
                    result = true;
                    break;
                case "UnregisterModule":
                    List<XElement> registered = Module(state, ModuleId(args)).ToList();
                    result = registered.Any();
                    registered.Remove();
                    break;
                case "GetActionCollection":
                    return state.Root.Elements("Action").Where(a => (int)a.Attribute("ModuleID") == (int)args[1])
                        .Select(Action).ToList();
                default:
                    throw new NotSupportedException("The Noah server stand-in does not answer " + call.MethodName);
            }
            state.Save(StatePath);
            return result;
        }

        private static int ModuleId(object[] args)
        {
            return (int)args[1] << 16 | (int)args[2];
        }

        private static IEnumerable<XElement> Module(XDocument state, int moduleId)
        {
            return state.Root.Elements("Module").Where(m => (int)m.Attribute("Id") == moduleId);
        }

        private static IEnumerable<XObject> Field(string name, object value, int instanceId)
        {
            if (value is IEnumerable<IDataDescr> descrs)
                return descrs.Select(d => new XElement(name, new XAttribute("DataType", d.DataType(instanceId)),
                    new XAttribute("DataFmtStd", d.DataFmtStd(instanceId))));
            if (value is IEnumerable<IManufacModulIds> ids)
                return ids.Select(m => new XElement(name, new XAttribute("ManufactureID", m.ManufactureID(instanceId)),
                    new XAttribute("ManufactureModuleID", m.ManufactureModuleID(instanceId))));
            return value == null ? Enumerable.Empty<XObject>() : new[] { new XAttribute(name, value) };
        }

        // An action answers Retrieve from the attributes named as its out parameters, and
        // ReferencedActionIDs from a space-separated list.
        private static IAction Action(XElement action)
        {
            return StandIn<IAction>.Create((call, args) =>
            {
                if (call.MethodName == "ReferencedActionIDs" && args.Length == 1)
                    return ((string)action.Attribute("ReferencedActionIDs") ?? "")
                        .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
                if (call.MethodName != "Retrieve")
                    throw new NotSupportedException("The Noah server stand-in does not answer IAction." + call.MethodName);
                var parameters = call.MethodBase.GetParameters();
                for (int i = 1; i < args.Length; i++)
                {
                    Type type = parameters[i].ParameterType.GetElementType();
                    string value = (string)action.Attribute(parameters[i].Name);
                    args[i] = value != null ? TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value)
                        : type.IsValueType ? Activator.CreateInstance(type) : null;
                }
                return null;
            });
        }

        private class StandIn<T> : RealProxy
        {
            private readonly Func<IMethodCallMessage, object[], object> _answer;

            private StandIn(Func<IMethodCallMessage, object[], object> answer) : base(typeof(T))
            {
                _answer = answer;
            }

            public static T Create(Func<IMethodCallMessage, object[], object> answer)
            {
                return (T)new StandIn<T>(answer).GetTransparentProxy();
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object[] args = call.Args;
                try
                {
                    object result = _answer(call, args);
                    return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
                }
                catch (Exception e)
                {
                    return new ReturnMessage(e, call);
                }
            }
        }
    }
}
