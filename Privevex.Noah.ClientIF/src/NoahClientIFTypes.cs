/*
 * Declares the Noah client interface's delegate, enums, interfaces and classes as plain type
 * names. Apart from NoahAppType, whose single Module member is what the service and registration
 * pass to Initialize, every enum, interface and class here declares no members. They can therefore
 * appear in signatures, but no values or behaviour come from them.
 */
namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// Callback shape for client events. Apart from the event kind and a description, it carries
    /// only integer ids.
    /// </summary>
    public delegate void NCEventDelegate(NCEventType EventType,
                                         int UpdatedID,
                                         int ActionId,
                                         int SessionId,
                                         int ModuleId,
                                         int UserId,
                                         int RunningModuleHandle,
                                         string Description);

    public enum NoahAppType
    {
        Module
    }

    public enum MobileAppType { }
    public enum NCAppAccessLevel { }
    public enum NCDataType { }
    public enum NCEventType { }
    public enum NCGeoLocation { }
    public enum NCRCode { }
    public enum NoahConsoleAction { }
    public enum NoahConsoleActionIcon { }
    public enum NoahVersionType { }
    public enum ServerConnectionState { }
    public enum SwitchPatientRes { }

    public interface INoahApp { }
    public interface IPatient { }
    public interface IProtocol { }
    public interface IRunningModuleDescr { }
    public interface ISession { }
    public interface IUnBoundAction { }
    public interface IUser { }

    public class DatabaseBlobs { }
    public class LicenseInfo { }
    public class NoahVersion { }
    public class PatientSetup { }
}
