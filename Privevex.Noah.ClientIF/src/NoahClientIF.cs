/*
 * Declares the contracts of a client API. IClientCore is the entry point, and the smaller
 * interfaces describe the records it takes and returns: actions, fast views, HIPAA log records,
 * mobile settings, agreements and file transfers. Almost every member takes an int InstanceID as
 * its first argument, even the getters of plain data records. IClientCore.Initialize hands out an
 * InstanceID through an out parameter, and Uninitialize takes one back. The Create methods on
 * IClientCore and IAction return the record interfaces that the Put, Add and Register calls
 * accept. The enums fix explicit numeric values for formats, accept states, HIPAA activity kinds
 * and test selectors.
 */
using System;
using System.Collections.Generic;

namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// Reports results as a bool plus out parameters. C# requires every out parameter to be
    /// assigned before a method returns, so an implementation that returns false must still set
    /// UserID or PatientID. Callers should read those values only after checking the bool.
    /// </summary>
    public interface IBSCallBack
    {
        bool Login(out int UserID);
        /// <summary>
        /// Takes an array of candidate ids and yields a single PatientID.
        /// IClientCore.SetPatientIDByInfo has the same array-in, single-id-out shape, but it
        /// returns a SwitchPatientRes and also reports LockedByUserID.
        /// </summary>
        bool SetPatientIDByInfo(int[] PatientIDs, out int PatientID);
        /// <summary>
        /// PatientInfo is typed as Object, so the compiler checks nothing about its shape, and
        /// caller and implementation must agree on its runtime type. The out array may hold any
        /// number of ids, including none.
        /// </summary>
        bool GetPatientIDsByInfo(Object PatientInfo, out int[] PatientID);
    }

    /// <summary>
    /// Both queries take no InstanceID and no arguments, so an implementation must answer from its
    /// own state.
    /// </summary>
    public interface IMSCallBack
    {
        bool CanSwitchPatient();
        bool AcceptToDisconnect();
    }

    /// <summary>
    /// Every value is given explicitly, so reordering the members leaves each member's number
    /// unchanged. Unknown = 0 is also default(FastViewDataFormat), which is what an unassigned
    /// field reads as.
    /// </summary>
    public enum FastViewDataFormat
    {
        Unknown = 0,
        Pdf = 1,
        Rtf = 2,
        Jpg = 3
    }

    /// <summary>
    /// IFastViewCreate takes createDate, lastModifiedDate, version, format and data in that order,
    /// so version comes before format there, unlike the getters here. Because version is an int and
    /// format an enum, swapped variables will not compile, but a literal 0 would, since C# converts
    /// 0 to any enum.
    /// </summary>
    public interface IFastView
    {
        DateTime CreateDate(int InstanceID);
        DateTime LastModifiedDate(int InstanceID);
        FastViewDataFormat Format(int InstanceID);
        int Version(int InstanceID);
        /// <summary>
        /// Returns raw bytes; the Format value of the same instance is what tells a reader how to
        /// interpret them.
        /// </summary>
        byte[] Data(int InstanceID);
    }

    /// <summary>
    /// Inherits ID and SetID from IBaseObject, so an action's id is available both there and as the
    /// Id output of Retrieve. Each getter below returns one field; Retrieve returns most of them in
    /// a single call.
    /// </summary>
    public interface IAction : IBaseObject
    {
        DateTime CreateDate(int InstanceID);
        DateTime LastModifiedDate(int InstanceID);
        int SessionID(int InstanceID);
        int UserID(int InstanceID);
        string UserInitials(int InstanceID);
        int ModuleID(int InstanceID);
        string Description(int InstanceID);
        short DeviceType(int InstanceID);
        short DataTypeCode(int InstanceID);
        short DataFmtStd(int InstanceID);
        short DataFmtExt(int InstanceID);
        /// <summary>
        /// PrivateData and PublicData are separate byte payloads, each with its own getter and Put
        /// setter. Format codes are short here, the same type that ConvertData and
        /// IClientCore.ConvertPublicData take.
        /// </summary>
        byte[] PrivateData(int InstanceID);
        void PutPrivateData(int InstanceID, byte[] Data);
        byte[] PublicData(int InstanceID);
        void PutPublicData(int InstanceID, byte[] Data);
        /// <summary>
        /// FastView and PutFastView read and write an IFastView. A value to pass in can be built
        /// with IFastViewCreate below, and FastViewDelete is a separate call.
        /// </summary>
        IFastView FastView(int InstanceID);
        void PutFastView(int InstanceID, IFastView FastView);
        /// <summary>
        /// IsRemoved has a matching Removed output in Retrieve. Remove and Restore take only the
        /// InstanceID and are separate from Purge further down.
        /// </summary>
        bool IsRemoved(int InstanceID);
        void Remove(int InstanceID);
        void Restore(int InstanceID);
        bool Hidden(int InstanceID);
        /// <summary>
        /// ActionGroup is a DateTime, not an id; AddAction, AddActions, AddNonCurrentAction and
        /// Update all take the same DateTime type for it.
        /// </summary>
        DateTime ActionGroup(int InstanceID);
        /// <summary>
        /// ReferencedActionIDs is overloaded. The one-argument form returns int[], and the
        /// two-argument form returns void and takes RefsIDs. The overload is chosen by argument
        /// count, so a call that leaves out the array compiles as a read and simply discards the
        /// result.
        /// </summary>
        int[] ReferencedActionIDs(int InstanceID);
        void ReferencedActionIDs(int InstanceID, int[] RefsIDs);
        /// <summary>
        /// ActionGUID is a Guid held alongside the int ID; Retrieve returns it as its last output.
        /// </summary>
        System.Guid ActionGUID(int InstanceID);
        /// <summary>
        /// Takes only the target format. The data type and the source format are not parameters
        /// here, whereas IClientCore.ConvertPublicData takes all three codes plus the bytes.
        /// </summary>
        byte[] ConvertData(int InstanceID, short toFormat);

        /// <summary>
        /// The value-type fields are Nullable here (short?, int?, bool?, DateTime?), and the rest
        /// are reference types, so any parameter can be given null; what null does is up to the
        /// implementation. The order differs from AddAction: moduleid comes right after devicetype,
        /// and DataTypeCode comes after refactionids, so argument lists cannot be copied between
        /// the two.
        /// </summary>
        void Update(int InstanceID, 
                    string description, 
                    short? devicetype, 
                    int? moduleid, 
                    byte[] publicdata, 
                    byte[] privatedata,
                    IFastView fastView,
                    int[] refactionids,
                    short? DataTypeCode,
                    short? DataFmtStd,
                    short? DataFmtExt,
                    bool? Hidden,
                    DateTime? actionGroup);

        /// <summary>
        /// Returns sixteen fields through out parameters in one call, including Id from IBaseObject
        /// and Removed, which IsRemoved also reads. The byte payloads, the fast view and the
        /// referenced ids are not among these outputs and need their own getters.
        /// </summary>
        void Retrieve(int InstanceID,
                      out int Id,
                      out DateTime CreateDate,
                      out DateTime LastModifiedDate,
                      out int SessionID,
                      out int UserID,
                      out string UserInitials,
                      out int ModuleID,
                      out string Description,
                      out short DeviceType,
                      out short DataTypeCode,
                      out short DataFmtStd,
                      out short DataFmtExt,
                      out bool Removed,
                      out bool Hidden,
                      out DateTime ActionGroup,
                      out System.Guid ActionGUID);

        /// <summary>
        /// Takes only the InstanceID and returns void, so the signature reports nothing about
        /// whether a record was there.
        /// </summary>
        void Purge(int InstanceID);

        /// <summary>
        /// Same signature as IClientCore.IFastViewCreate, so either one can build the IFastView
        /// passed to PutFastView, Update or AddAction.
        /// </summary>
        IFastView IFastViewCreate(int InstanceID,
                                  DateTime createDate,
                                  DateTime lastModifiedDate,
                                  int version,
                                  FastViewDataFormat format,
                                  byte[] data);
        void FastViewDelete(int InstanceID);
    }
    
    public interface IActionCategory
    {
        int Code(int InstanceID);
        String Description(int InstanceID);
        int Ear(int InstanceID);
        String IconPath(int InstanceID);
        String Name(int InstanceID);
    }

    /// <summary>
    /// Each getter corresponds to one parameter of IClientCore.RegisterActionConverter, with
    /// ClassPath in the place of CLSIDorPath. UnregisterActionConverter takes only DataType,
    /// FromDataFmt, ToDataFmt and ValidateFlag.
    /// </summary>
    public interface IActionConverter
    {
        NoahVersionType VersionType(int InstanceID);
        string ClassPath(int InstanceID);
        short DataType(int InstanceID);
        short FromDataFmt(int InstanceID);
        short ToDataFmt(int InstanceID);
        bool ValidateFlag(int InstanceID);
    }

    /// <summary>
    /// Undefined is set to 0 and the rest count up by C# rules, giving Waiting = 1, Accepted = 2
    /// and Rejected = 3. Inserting a member in the middle would shift every later number.
    /// default(AcceptState) is Undefined.
    /// </summary>
    public enum AcceptState
    {
        Undefined=0,
        Waiting,
        Accepted,
        Rejected
    }

    /// <summary>
    /// Zero is User, so an unassigned or default HIPAAActivityType reads as User rather than as a
    /// distinct empty value. The trailing comma after System = 4 is legal C#.
    /// </summary>
    public enum HIPAAActivityType
    {
        User = 0,
        Patient = 1,
        Action = 2,
        External = 3,
        System = 4,
    }

    /// <summary>
    /// Values run from 0 to 57 with no gaps, and each is given explicitly. From 31 on the members
    /// are not limited to actions, for example UserLoginFailed = 36 and DatabaseBackup = 41, so a
    /// HIPAAActivityType cannot be inferred from a numeric range. default(HIPAAActivityInf) is
    /// UserLogin.
    /// </summary>
    public enum HIPAAActivityInf
    {
        // User Information...
        UserLogin = 0,
        UserLogout = 1,
        UserAdd = 2,
        UserEdit = 3,
        UserDelete = 4,
        UserChangeRights = 5,
        UserLoggingEnabled = 6,
        UserLoggingDisabled = 7,

        // Patient Information...
        PatientAdd = 8,
        PatientEdit = 9,
        PatientDelete = 10,
        PatientView = 11,
        PatientPrint = 12,
        PatientPrintBasicReport = 13,
        PatientPrintExtReport = 14,
        PatientExportNHA = 15,
        PatientExportDemographicComma = 16,
        PatientExportInstrumentComma = 17,
        PatientExportRemoteComma = 18,
        PatientExportXML = 19,
        PatientImportMerge = 20,
        PatientImportReplace = 21,
        PatientImportNew = 22,

        // Action Information...
        ActionAdd = 23,
        ActionEdit = 24,
        ActionDelete = 25,
        ActionPrint = 26,
        ActionViewModuleFitting = 27,
        ActionViewModuleMeasurement = 28,
        ActionViewModuleProduct = 29,
        ActionViewModuleOther = 30,
        ExternalLog = 31,
        ActionQuery = 32,
        PatientQuery = 33,
        ActionFastView = 34,
        PatientMerge = 35,
        UserLoginFailed = 36,
        LevelsEdited = 37,
        SecuritySettingChanges = 38,
        ApplicationRegisteredWithNoah = 39,
        DatabaseNewCreated = 40,
        DatabaseBackup = 41,
        DatabaseRestored = 42,
        ActivityLogViewed = 43,
        ActivityLogArchived = 44,
        ActivityLogDeleted = 45,
        SettingsChanged = 46,
        UserLevelEdited = 47,
        LoginSystemChange = 48,
        PasswordExpires = 49,
        ChangeDefaultPassword = 50,
        StrongPasswords = 51,
        HipaaLogConverted = 52,
        ActivityLogCopied = 53,
        ActivityLogExported = 54,
        ActivityLogArchiveViewed = 55,
        ActivityLogArchiveCopied = 56,
        ActivityLogArchiveExported = 57
    }

    /// <summary>
    /// A single HIPAA log entry. DateTime returns Int64, not System.DateTime, so readers must know
    /// its encoding. PatientNo is an int here, while HIPAALogAddRec takes PatientNo as a String and
    /// the string retrievals return it as string[]. The version arrives as four separate int parts.
    /// </summary>
    public interface IHIPAALogRec
    {
        Int64 DateTime(int InstanceID);
        string UserInitials(int InstanceID);
        string ComputerName(int InstanceID);
        string PatientFirstName(int InstanceID);
        string PatientLastName(int InstanceID);
        int PatientNo(int InstanceID);
        HIPAAActivityType ActivityType(int InstanceID);
        HIPAAActivityInf ActivityInf(int InstanceID);
        Int16 ActionDataTypeCode(int InstanceID);
        int NoahVersionMajorPart(int InstanceID);
        int NoahVersionMinorPart(int InstanceID);
        int NoahVersionBuildPart(int InstanceID);
        int NoahVersionPrivatePart(int InstanceID);
        string Notes(int InstanceID);
        /// <summary>
        /// Typed as object, matching the object parameter of HIPAALogAddRec and the object[] output
        /// of the string retrievals; the signature fixes no concrete type.
        /// </summary>
        object ProprietaryData(int InstanceID);
    }

    /// <summary>
    /// GetBytesSent is set to 100, and GetBytesReceived follows as 101 by C# rules. Because no
    /// member is 0, default(TestType) is not a named value. TestFct takes one of these together
    /// with Aux and returns an Int64.
    /// </summary>
    public enum TestType
    {
        GetBytesSent = 100,
        GetBytesReceived
    }

    /// <summary>
    /// IClientCore.GetConnectedClientInfo returns a list of these records, one per entry, each
    /// carrying a process id and a patient id.
    /// </summary>
    public interface IConnectedClientInfo
    {
        string ComputerName(int InstanceID);
        string IPAddress(int InstanceID);
        int ProcessID(int InstanceID);
        int PatientID(int InstanceID);
    }

    /// <summary>
    /// GetManufacturerSetupKeys returns a string[] for a manufacturer id. GetManufacturerSetup
    /// takes a manufacturer id and a string[] of keys, and PutManufacturerSetup takes an array of
    /// these records built with IManufacturerSetupCreate.
    /// </summary>
    public interface IManufacturerSetup
    {
        int ManufacturerID(int InstanceID);
        string Key(int InstanceID);
        byte[] data(int InstanceID); //Serialized object
    }

    /// <summary>
    /// IAppPermissionCreate takes its values in the same order as these getters. It calls the
    /// Default value def because default is a C# keyword; the member Default is allowed because C#
    /// is case-sensitive.
    /// </summary>
    public interface IAppPermission
    {
        int PermissionID(int InstanceID);
        string Name(int InstanceID);
        NCDataType Type(int InstanceID);
        bool Required(int InstanceID);
        bool Default(int InstanceID);
        bool ReadOnly(int InstanceID);
        int MinLength(int InstanceID);
        int MaxLength(int InstanceID);
    }

    /// <summary>
    /// Both return types are fully qualified. The members MobileAppType and AcceptState share their
    /// type names, and the qualification keeps the signature from reading as a reference to the
    /// member.
    /// </summary>
    public interface IMobileApp
    {
        int ModuleID(int InstanceID);
        String Version(int InstanceID);
        String Name(int InstanceID);
        Privevex.Noah.ClientIF.MobileAppType MobileAppType(int InstanceID);
        Privevex.Noah.ClientIF.AcceptState AcceptState(int InstanceID);
    }

    /// <summary>
    /// IMobileCnfCreate takes its values in this same order, with its AccessLevel parameter in the
    /// position of DefaultAccessLevel. The three proxy members name their parameter instanceId in
    /// lower case, which matters only to callers that use named arguments.
    /// </summary>
    public interface IMobileCnf
    {
        bool IsProvisioned(int InstanceID);
        bool InternetEnabled(int InstanceID);
        bool LANEnabled(int InstanceID);
        string HostName(int InstanceID);
        Privevex.Noah.ClientIF.NCAppAccessLevel DefaultAccessLevel(int InstanceID);
        Privevex.Noah.ClientIF.NCGeoLocation GeoLocation(int InstanceID);
        string EMail(int InstanceID);
        string ProxyHost(int instanceId);
        int ProxyPort(int instanceId);
        bool UseProxy(int instanceId);
        bool UpdateCnf(int InstanceID);
        string NoahMobileLocalHostAddr(int InstanceID);
        string LocalWEBAPIAuthorizationAddr(int InstanceID);
        string LocalWEBAPIResourceAddr(int InstanceID);
        bool ServiceAppsEnabled(int InstanceID);
    }

    /// <summary>
    /// IDataProcessingAgreementCreate takes the country and language LCIDs first, then the document
    /// bytes, and the version number last, which is not the order of these getters.
    /// </summary>
    public interface IDataProcessingAgreement
    {
        int DocumentVersionNumber(int InstanceID);
        int CountryLCID(int InstanceID);
        int LanguageLCID(int InstanceID);
        byte[] TheDocument(int InstanceID); //RTF Formatted Word Document
    }

    /// <summary>
    /// Built with IAcceptDataProcessingAgreementCreate, whose parameters follow these getters in
    /// order, and passed to IClientCore.AcceptAgreement.
    /// </summary>
    public interface IAcceptDataProcessingAgreement
    {
        int DocumentVersionAccepted(int InstanceID);
        int CountryLCIDAccepted(int InstanceID);
        int LanguageLCIDAccepted(int InstanceID);
        string Title(int InstanceID);
        string Name(int InstanceID);
        string Company(int InstanceID);
        string Email(int InstanceID);
    }

    /// <summary>
    /// Pairs a ModuleID with an AcceptState. IAppAcceptStateCreate builds single records, and
    /// PutAppAcceptStates takes an array of them.
    /// </summary>
    public interface IAppAcceptState
    {
        int ModuleID(int InstanceID);
        AcceptState AccepState(int InstanceID);
    }

    /// <summary>
    /// Except for Initialize, GetNoahClientDataNoConnectCall and
    /// CheckServerAvailabilityNoConnectCall, every member takes an int InstanceID first, the same
    /// type that Initialize returns through its out parameter.
    /// </summary>
    public interface IClientCore
    {
        /// <summary>
        /// Reports a SwitchPatientRes and a user id through LockedByUserID; LockPatient has the
        /// same out parameter but returns a bool.
        /// </summary>
        SwitchPatientRes SetCurrentPatient(int InstanceID, int PatientID, out int LockedByUserID);
        bool SetCurrentUser(int InstanceID, int userID);
        bool LogoffCurrentUser(int InstanceID);
        bool GetUserIDFromUserManager(int InstanceID, out int UserID);
        string ServerLocation(int InstanceID);
        bool ConnectedToLocalHost(int InstanceID);
        /// <summary>
        /// resultString is ref, not out, so the caller must assign it before the call, and the
        /// method may both read it and replace it.
        /// </summary>
        bool ValidateXMLAudiogramFormat(int InstanceID, byte[] data, ref string resultString);
        /// <summary>
        /// Takes the bytes together with a data type and a format code as Int16, which is the same
        /// type as the short used for these codes elsewhere in this file.
        /// </summary>
        bool ValidateXMLFormatAction(int InstanceID,
                                     byte[] data,
                                     Int16 dataType,
                                     Int16 dataFmt,
                                     ref string resultString);
        /// <summary>
        /// Both methods take a ref Object, so the implementation can replace the caller's reference
        /// itself, not only change the object it points to.
        /// </summary>
        void HandleNoahDataObjectWrapper(int InstanceID, ref Object noahDataObjectWrapper);
        void HandleNoahEngineDataObject(int InstanceID, ref Object noahEngineDataObject);
        int  GetNumberOfConnectedNoahClients(int InstanceID);
        bool IsNoahAlive(int InstanceID);
        void PutPatientIdentification(int InstanceID, int PatientID, int manufactureID, string identification);
        void GetPatientFromIdentification(int InstanceID, string identification, int manufactureID, out int[] clientIDs);
        void DeletePatientIdentification(int InstanceID, int PatientID, int manufactureID, string identification);
        /// <summary>
        /// The patient-scoped call takes patientId and the company-modules call does not; both take
        /// a NoahDataObjects flag and return a PatientSetup array.
        /// </summary>
        PatientSetup[] GetPatientsSetup(int InstanceID, int patientId, int moduleId, bool NoahDataObjects);
        PatientSetup[] GetPatientSetupForCompanyModules(int InstanceID, int moduleId, bool NoahDataObjects);
        ServerConnectionState ConnectionState(int InstanceID);
        void GetPreference(int InstanceID, int preferenceID, out byte[] preference);
        void SetPreference(int InstanceID, int preferenceID, byte[] preference, bool allowUpdate);
        /// <summary>
        /// Produces the InstanceID through its last out parameter. ServerTCPPort is int?, so null
        /// can be passed. CallbackFct is an object, and the IConnection getters return the same
        /// types as ConnectType, CallbackFct, WinSesID, WinUserName and FullAppPath.
        /// </summary>
        void Initialize(NCEventDelegate EventFct,
            string ServerName,
            int? ServerTCPPort,
            NoahAppType ConnectType,
            object CallbackFct,
            uint WinSesID,
            string WinUserName,
            string FullAppPath,
            out int InstanceID);
        /// <summary>
        /// Takes no InstanceID. SetTimeAllDisconnected is an input bool placed among out
        /// parameters, sixth in the list, so positional callers must put it there.
        /// </summary>
        void GetNoahClientDataNoConnectCall(out int CurrentUserID,
            out string CurentUserName,
            out int CurrentPatientID,
            out string CurrentPatientName,
            out string ServerName,
            bool SetTimeAllDisconnected,
            out bool ModulesCanSetPatient,
            out int ActionConverterPackageVersion);
        /// <summary>
        /// PortNo defaults to 8200 and Timeout to 2500. C# copies optional defaults into each call
        /// site at compile time, so changing them here affects only callers that are rebuilt.
        /// </summary>
        bool CheckServerAvailabilityNoConnectCall(string Server, int PortNo = 8200, int Timeout = 2500);
        void Uninitialize(int InstanceID);
        /// <summary>
        /// CurrentUser and GetSetCurrentUser have identical signatures and return types; only their
        /// implementations distinguish them.
        /// </summary>
        IUser CurrentUser(int InstanceID);
        IUser GetSetCurrentUser(int InstanceID);
        IPatient CurrentPatient(int InstanceID);
        /// <summary>
        /// Unlike AddAction, this method takes createDate first and places the out parameters
        /// actionId and sessionId before hidden and actionGroup, so its argument order must follow
        /// this signature, not AddAction's.
        /// </summary>
        bool AddNonCurrentAction(int InstanceID,
                                 DateTime createDate,
                                 string description,
                                 short deviceType,
                                 short dataFmtStd,
                                 short dataFmtExt,
                                 int moduleID,
                                 short dataTypeCode,
                                 byte[] publicData,
                                 byte[] privateData,
                                 IFastView fastView,
                                 int[] refActionIds,
                                 out int actionId,
                                 out int sessionId,
                                 bool hidden,
                                 DateTime actionGroup
                                 );

        /// <summary>
        /// Takes a bool selectUnBoundActionArchive alongside actionId, while the lists themselves
        /// come from the separate GetArchivedActions and GetArchivedUnBoundActions.
        /// </summary>
        int GetArchivedActionsCount(int InstanceID, 
                                    int actionId,
                                    bool selectUnBoundActionArchive);

        List<IAction> GetArchivedActions(int InstanceID, int actionId);

        /// <summary>
        /// Takes no id beyond InstanceID and returns lists of archived actions grouped under int
        /// keys.
        /// </summary>
        Dictionary<int, List<IAction>> GetArchivedActionsForPatient(int InstanceID);
        List<IUnBoundAction> GetArchivedUnBoundActions(int InstanceID, int actionId);

        /// <summary>
        /// The two AddAction overloads differ only in the IFastView parameter before refActionIDs,
        /// so the compiler picks one by argument count.
        /// </summary>
        bool AddAction(int InstanceID,
                       string description,
                       short deviceType,
                       short dataFmtStd,
                       short dataFmtExt,
                       int moduleID,
                       short dataTypeCode,
                       byte[] publicData,
                       byte[] privateData,
                       IFastView fastView,
                       int[] refActionIDs,
                       bool Hidden,
                       DateTime actionGroup,
                       out int actionID,
                       out int sessionID);
        
        bool AddAction(int InstanceID,
                       string description,
                       short deviceType,
                       short dataFmtStd,
                       short dataFmtExt,
                       int moduleID,
                       short dataTypeCode,
                       byte[] publicData,
                       byte[] privateData,
                       int[] refActionIDs,
                       bool Hidden,
                       DateTime actionGroup,
                       out int actionID,
                       out int sessionID);
        
        /// <summary>
        /// Batch form of AddAction: each per-action argument becomes an array, and actionIDs comes
        /// back as an array, while sessionID stays a single int for the whole call.
        /// </summary>
        bool AddActions(int InstanceID,
                        string[] descriptions,
                        short[] deviceTypes,
                        short[] dataFmtStds,
                        short[] dataFmtExts,
                        int[] moduleIDs,
                        short[] dataTypeCodes,
                        byte[][] publicDatas,
                        byte[][] privateDatas,
                        IFastView[] fastViews,
                        int[][] refActionIDss,
                        bool[] Hiddens,
                        DateTime[] actionGroups,
                        out int[] actionIDs,
                        out int sessionID);
        /// <summary>
        /// Unbound actions take no fast view and return only actionID, with a void return and no
        /// session id, unlike AddAction's bool.
        /// </summary>
        void AddUnBoundAction(int InstanceID,
                              string description,
                              short deviceType,
                              short dataFmtStd,
                              short dataFmtExt,
                              int moduleID,
                              short dataTypeCode,
                              byte[] publicData,
                              byte[] privateData,
                              int[] refActionIDs,
                              bool Hidden,
                              DateTime actionGroup,
                              out int actionID);
        /// <summary>
        /// Needs the action's DataTypeCode as well as its id.
        /// </summary>
        void PurgeUnBoundAction(int InstanceID, int actionID, short DataTypeCode);
        void ChangeLanguageID(int InstanceID, int languageID);
        int GetLanguageID(int InstanceID);
        int GetRegionID(int InstanceID);
        void ChangeRegionID(int InstanceID, int regionID);
        List<IAction> GetActionCollection(int InstanceID, int moduleID);
        ISession GetCurrentSession(int InstanceID);
        ISession GetLatestSession(int InstanceID);
        List<IUnBoundAction> GetUnBoundActions(int InstanceID);
        IUnBoundAction GetUnBoundAction(int InstanceID, int actionID);
        /// <summary>
        /// IMCRequest and ConnectModule return NCRCode. ConnectModule's out TableHandle has the
        /// same name and type as the int that DisconnectModule takes.
        /// </summary>
        NCRCode IMCRequest(int InstanceID, int IMCServerID, int IMCClientID, object IMCClient);
        void RevokeIMCRequest(int InstanceID, int ModuleID);
        NCRCode ConnectModule(int InstanceID,
                              int IMCModuleID,
                              bool PrintHandler,
                              bool SwitchPatientWithoutDisconnect,
                              out object IMCClient,
                              out int TableHandle);
        NCRCode DisconnectModule(int InstanceID, int TableHandle);
        /// <summary>
        /// RegisterModule2 and RegisterModule3 have identical signatures. RegisterModule4 drops
        /// CLSID and SubSelect, adds ReplaceManufactureModuleID and Version, and takes ExePath in
        /// the slot after ModuleCategory where the others take CLSID.
        /// </summary>
        bool RegisterModule2(int InstanceID,
                             int ManufactureID,
                             int ManufactureModuleID,
                             string ModuleName,
                             int ModuleCategory,
                             string CLSID,
                             string ButtonDLLPath,
                             string HelpPath,
                             string PrintHandler,
                             bool Show,
                             List<IDataDescr> ActionMake,
                             List<IDataDescr> ActionShow, 
                             List<IProtocol> Protocols,
                             List<IManufacModulIds> SubSelect,
                             List<IManufacModulIds> ModuleAlias,
                             string IMCServer,
                             string UninstallCmd);

        bool RegisterModule3(int InstanceID,
                             int ManufactureID,
                             int ManufactureModuleID,
                             string ModuleName,
                             int ModuleCategory,
                             string CLSID,
                             string ButtonDLLPath,
                             string HelpPath,
                             string PrintHandler,
                             bool Show,
                             List<IDataDescr> ActionMake,
                             List<IDataDescr> ActionShow,
                             List<IProtocol> Protocols,
                             List<IManufacModulIds> SubSelect,
                             List<IManufacModulIds> ModuleAlias,
                             string IMCServer,
                             string UninstallCmd);

        /// <summary>
        /// ReplaceManufactureModuleID is int?, so null can be passed. Together with Version it
        /// moves every later parameter's position compared with RegisterModule2 and 3.
        /// </summary>
        bool RegisterModule4(int InstanceID,
                             int ManufactureID,
                             int ManufactureModuleID,
                             int? ReplaceManufactureModuleID,
                             string ModuleName,
                             string Version,
                             int ModuleCategory,
                             string ExePath,
                             string ButtonDLLPath,
                             string HelpPath,
                             string PrintHandler,
                             bool Show,
                             List<IDataDescr> ActionMake,
                             List<IDataDescr> ActionShow,
                             List<IProtocol> Protocols,
                             List<IManufacModulIds> ModuleAlias,
                             string IMCServer,
                             string UninstallCmd);
        
        bool UnregisterModule(int InstanceID, int ManufactureID, int ManufactureModuleID);
        List<IRunningModuleDescr> GetRunningModules(int InstanceID);
        bool RegisterActionConverter(int InstanceID,
                                     NoahVersionType VersionType,
                                     string CLSIDorPath,
                                     short DataType,
                                     short FromDataFmt,
                                     short ToDataFmt,
                                     bool ValidateFlag);
        bool UnregisterActionConverter(int InstanceID,
                                       short DataType,
                                       short FromDataFmt,
                                       short ToDataFmt,
                                       bool ValidateFlag);

        bool RegisterNoahApp(int InstanceID,
                                 string CompanyName,
                                 string AppName,
                                 NoahAppType AppType,
                                 string ExePath,
                                 string ExeStartIn,
                                 string CmdLineArgs);

        /// <summary>
        /// Takes only CompanyName and AppName out of the values RegisterNoahApp accepts.
        /// </summary>
        bool UnregisterNoahApp(int InstanceID,
                               string CompanyName,
                               string AppName);

        bool SetPreferredNoahApp(int InstanceID,
                                 string CompanyName,
                                 string AppName,
                                 NoahAppType PreferredAppType,
                                 string ExePath,
                                 bool OnlyIfNotSet);

        void ModulesCanSetPatient(int InstanceID, bool Enable);
        SwitchPatientRes SetPatientIDByInfo(int InstanceID, int[] ClientIDs, out int ClientID, out int LockedByUserID);
        bool GetPatientIDsByInfo(int InstanceID, Object ClientInfo, out int[] ClientID);
        bool StartNoahGUI(int InstanceID);
        NCRCode LegalToStartModule(int InstanceID, int ModuleID);
        void ClientRegistryEntriesToRepository(int InstanceID,
                                               string SettingsPath,
                                               string ServerName,
                                               int[] ExcludeModulesIDs,
                                               out List<string> ModulesExported);

        void NoahConsoleActionRequest(int InstanceID,
            NoahConsoleAction Action,
            NoahConsoleActionIcon Icon,
            string Text,
            int Timeout);
        /// <summary>
        /// Returns through out parameters the four values that NoahConsoleActionRequest takes, plus
        /// a More flag.
        /// </summary>
        void NoahConsoleActionRetrieve(int InstanceID,
            out NoahConsoleAction Action,
            out NoahConsoleActionIcon Icon,
            out string Text,
            out int Timeout,
            out bool More);
        /// <summary>
        /// Takes each patient field as a separate argument, nineteen after InstanceID. gender is an
        /// Int16 and birthDate a non-nullable DateTime, so a birth date must always be supplied.
        /// Returns an int.
        /// </summary>
        int PutPatient(int InstanceID,
                       int PatientID,
                       string patientNo,
                       string createdBy,
                       string firstName,
                       string lastName,
                       string middleName,
                       string address1,
                       string address2,
                       string city,
                       string province,
                       string postalCode,
                       string homeTelephone,
                       string workTelephone,
                       string physician,
                       string referral,
                       string insurance1,
                       string insurance2,
                       Int16 gender,
                       DateTime birthDate);

        // Local Detekt Support
        List<IPatient> QueryPatient(int InstanceID,
                                    string firstName,
                                    string middleName,
                                    string lastName,
                                    DateTime birthDate);
        NoahVersion GetServerVersion(int InstanceID);
        DatabaseBlobs GetDatabaseBlobs(int InstanceID);
        string GetDbAssemblyName(int InstanceID);
        string GetServerMachineName(int InstanceID);
        LicenseInfo GetLicenseInfo(int InstanceID);
        void PutNewStorage(int InstanceID, string stgName);
        void GetNoahUser(int InstanceID, int userID, out IUser user);
        void GetNoahUserIDList(int InstanceID, out int[] userIDList);
        /// <summary>
        /// These Create methods build the records that the registration calls take: IDataDescr for
        /// ActionMake and ActionShow, IManufacModulIds for ModuleAlias and SubSelect, and IProtocol
        /// for Protocols. IProtocolCreate itself takes a List&lt;IDataDescr&gt;.
        /// </summary>
        IDataDescr IDataDescrCreate(int InstanceID,
                                    Int16 DataType,
                                    Int16 DataFmtStd);
        /// <summary>
        /// Both ids are Int16, which holds -32768 to 32767. The RegisterModule methods take
        /// ManufactureID as an int, so a value above 32767 has to be range-checked before it is
        /// narrowed into this record.
        /// </summary>
        IManufacModulIds IManufacModulIdsCreate(int InstanceID,
                                                Int16 ManufactiorId,
                                                Int16 ModuleId);
        IProtocol IProtocolCreate(int InstanceID,
                                  Int16 Code,
                                  List<IDataDescr> DataTypes);
        IManufacturerSetup IManufacturerSetupCreate(int InstanceID, 
                                                    int ManufacturerID, 
                                                    string Key, 
                                                    byte[] data);
        IAppPermission IAppPermissionCreate(int InstanceID,
                                            int permissionID,
                                            string name,
                                            NCDataType type,
                                            bool required,
                                            bool def,
                                            bool readOnly,
                                            int minLength,
                                            int maxLength);
        IMobileCnf IMobileCnfCreate(int InstanceID,
                                    bool IsProvisioned,
                                    bool InternetEnabled,
                                    bool LANEnabled,
                                    String HostName,
                                    Privevex.Noah.ClientIF.NCAppAccessLevel AccessLevel,
                                    Privevex.Noah.ClientIF.NCGeoLocation GeoLocation,
                                    String EMail,
                                    string proxyHost,
                                    int proxyPort, 
                                    bool useProxy, 
                                    bool UpdateCnf,
                                    String noahMobileLocalHostAddr,
                                    String localWEBAPIAuthorizationAddr,
                                    String localWEBAPIResourceAddr,
                                    bool ServiceAppsEnabled);
        
        /// <summary>
        /// Same signature as IAction.IFastViewCreate.
        /// </summary>
        IFastView IFastViewCreate(int InstanceID, 
                                  DateTime createDate, 
                                  DateTime lastModifiedDate, 
                                  int version,
                                  FastViewDataFormat format, 
                                  byte[] data);

        IAcceptDataProcessingAgreement IAcceptDataProcessingAgreementCreate(int InstanceID,
                                                                            int DocumentVersionAccepted,
                                                                            int CountryLCIDAccepted,
                                                                            int LanguageLCIDAccepted,
                                                                            string Title,
                                                                            string Name,
                                                                            string Company,
                                                                            string Email);

        IDataProcessingAgreement IDataProcessingAgreementCreate(int InstanceID,
                                                                int CountryLCIDAccepted,
                                                                int LanguageLCIDAccepted,
                                                                byte [] document,
                                                                int documentVersionNumber);

        IAppAcceptState IAppAcceptStateCreate(int InstanceID, int ModuleID, AcceptState AcceptState);
        /// <summary>
        /// CloseModule, CloseModuleRequest and CloseModuleAccept all take a RunningModuleHandle.
        /// The request adds a ModuleID, and the accept adds a bool and returns a bool.
        /// </summary>
        void CloseModule(int InstanceID, 
                         int RunningModuleID,
                         int RunningModuleHandle);
        void CloseModuleRequest(int InstanceID,
                                int ModuleID,
                                int RunningModuleHandle);
        bool CloseModuleAccept(int InstanceID, 
                               bool Accept,
                               int RunningModuleHandle);
        string GetManufactureName(int InstanceID, int ManufactureID);
        byte[] ConvertPublicData(int InstanceID,
                                 short dataTypeCode,
                                 short fromFormat,
                                 short toFormat,
                                 byte[] publicData);
        string GetLanguageFilesDir(int InstanceID);
        List<IConnection> GetConnections(int InstanceID);
        List<INoahApp> GetNoahApps(int InstanceID);
        DateTime NoahServerTime(int InstanceID);
        /// <summary>
        /// LockPatient and LockPatientForDelete each return a bool plus LockedByUserID. The batch
        /// LockPatientsForDelete returns a List&lt;Tuple&lt;int, int&gt;&gt; instead, and
        /// UnlockPatients returns an int[].
        /// </summary>
        bool LockPatient(int InstanceID,
                         int PatientID,
                         out int LockedByUserID);
        bool LockPatientForDelete(int InstanceID,
                                  int PatientID,
                                  out int LockedByUserID);
        List<Tuple<int, int>> LockPatientsForDelete(int InstanceID, int[] PatientID);
        bool UnlockPatient(int InstanceID, int PatientID);
        int[] UnlockPatients(int InstanceID, int[] PatientIDs);
        void DumpPatientLocks(int InstanceID);
        /// <summary>
        /// Settings are keyed by string and hold object values, with Set, Get and Remove as the
        /// three operations.
        /// </summary>
        void SetGlobalClientSettings(int InstanceID, string Key, object o);
        object GetGlobalClientSettings(int InstanceID, string Key);
        void RemoveGlobalClientSettings(int InstanceID, string Key);
        bool HIPAALogEnabled(int InstanceID);
        void MobileAppEditPatientsEnable(int InstanceID, bool Enable);
        bool MobileAppEditPatientsEnabled(int InstanceID);
        void HIPAALogEnable(int InstanceID, bool Enable);
        /// <summary>
        /// PatientMiddleName and PatientNo come last, after ProprietaryData, rather than beside the
        /// other name fields. PatientID is an int and PatientNo a String.
        /// </summary>
        void HIPAALogAddRec(int InstanceID, 
                            Privevex.Noah.ClientIF.HIPAAActivityType ActivityType,
                            Privevex.Noah.ClientIF.HIPAAActivityInf ActivityInf,
                            Int16 ActionDataTypeCode,
                            String PatientFirstName,
                            String PatientLastName,
                            int PatientID,
                            String Notes,
                            object ProprietaryData,
                            String PatientMiddleName,
                            String PatientNo);
        /// <summary>
        /// ObjNextRec is ref, so the method can replace the caller's object. StartDT and StopDT are
        /// System.DateTime, unlike the Int64 DateTime member of IHIPAALogRec.
        /// </summary>
        List<IHIPAALogRec> HIPAALogRetrieveRecs(int InstanceID, ref object ObjNextRec, DateTime StartDT, DateTime StopDT);
        /// <summary>
        /// Returns each record field as its own array. DateTimeC carries DateTime values, while the
        /// out parameter named DateTime is a string[]; C# allows a parameter name to match a type
        /// name.
        /// </summary>
        void HIPAALogRetrieveAsStrings(int InstanceID,
                                       ref object ObjNextRec,
                                       DateTime StartDT,
                                       DateTime StopDT,
                                       out DateTime[] DateTimeC, 
                                       out string[] DateTime,
                                       out string[] NoahUser,
                                       out string[] ComputerName,
                                       out string[] Patient,
                                       out string[] ActivityType,
                                       out string[] ActivityInf,
                                       out string[] NoahVersion,
                                       out string[] Notes,
                                       out object[] ProprietaryData,
                                       out string[] PatientFirstName,
                                       out string[] PatientLastName,
                                       out string[] PatientMiddleName,
                                       out string[] PatientNo);
        /// <summary>
        /// Retrieves User specific HIPAA records from Downloaded Archived HIPAA data files
        /// </summary>
        /// <param name="InstanceID">Client Instance ID</param>
        /// <param name="objNextRec">The Call Context object used to continue data retrieval</param>
        /// <param name="startDt">The begining sample from a Downloaded Archived HIPAA data file</param>
        /// <param name="stopDt">The ending sample from a Downloaded Archived HIPAA data file</param>
        /// <param name="archiveFile">The Archived data file to retrieve data from</param>
        /// <param name="callContext">The Remoting this may be set by specifying the callContext local variable set to 'new object();' when made</param>
        /// <returns>A list of retrieved IHIPAALogrec</returns>
        List<IHIPAALogRec> HIPAALogRetrieveArchivedRecords(int InstanceID, ref object objNextRec, DateTime startDt, DateTime stopDt, string archiveFile, object callContext);
        /// <summary>
        /// Has the same outputs as HIPAALogRetrieveAsStrings, with archiveFile inserted after
        /// StopDT, so a positional argument list cannot be reused between the two unchanged.
        /// </summary>
        void HIPAALogRetrieveArchivedAsStrings(int InstanceID,
                                               ref object ObjNextRec,
                                               DateTime StartDT,
                                               DateTime StopDT,
                                               string archiveFile,
                                               out DateTime[] DateTimeC,
                                               out string[] DateTime,
                                               out string[] NoahUser,
                                               out string[] ComputerName,
                                               out string[] Patient,
                                               out string[] ActivityType,
                                               out string[] ActivityInf,
                                               out string[] NoahVersion,
                                               out string[] Notes,
                                               out object[] ProprietaryData,
                                               out string[] PatientFirstName,
                                               out string[] PatientLastName,
                                               out string[] PatientMiddleName,
                                               out string[] PatientNo);
        string HIPAALogGetArchivedPath(int InstanceID);
        bool HIPAALogSaveArchivedPath(int InstanceID, string path);
        string[] HIPAALogGetArchivedFiles(int InstanceID);
        /// <summary>
        /// Archiving and deleting both take a priorToDate cutoff and return an int.
        /// </summary>
        int HIPAALogArchiveRecords(int InstanceID, DateTime priorToDate);
        int HIPAALogDeleteRecords(int InstanceID, DateTime priorToDate);
        void NetPerf(int InstanceID, int PacketSize, double Threshold, out long ElapsedTicks, out long FrequencyTicks);
        void SetNetPerfThreshold(int InstanceID, int ThresholdMilliSecs);
        int GetNetPerfThreshold(int InstanceID);
        void RequestNoahClientsToDisconnect(int InstanceID);
        void KillNoahApps(int InstanceID, bool KillCaller);
        void MsgToAllNoahClients(int InstanceID, bool ExcludeRequester, string Msg);
        string GetPathToNetworkTool(int InstanceID);
        Int64 TestFct(int InstanceID, TestType tt, int Aux);
        void EventTest(int InstanceID,
                       bool EventToAll,
                       Privevex.Noah.ClientIF.NCEventType EventType,
                       int UpdatedID,
                       int ActionId,
                       int SessionId,
                       int ModuleId,
                       int UserId,
                       int RunningModuleHandle,
                       string Description);
        /// <summary>
        /// Gets and sets an object per InstanceID, with no type fixed by the signature.
        /// </summary>
        object NoahCallContext(int InstanceID);
        void SetNoahCallContext(int InstanceID, object o);
        void SendNotification(int InstanceID, object Notification);
        List<IConnectedClientInfo> GetConnectedClientInfo(int InstanceID);
        void RegisterDatabaseInterface(int InstanceID, string file);
        void StopNoahServerService(int InstanceID);
        void StartNoahServerService(int InstanceID);
        string ClientSettingsCollectionDump(int InstanceID, bool DumpToLogFile);
        string SettingsCollectingDump(int InstanceID, string Path, bool DumpToLogFile);

        // NoahViewer
        string[] GetFormattedManufactures(int InstanceID);                          // Tools->Manufacturers...
        string[] GetFormattedActionCategories(int InstanceID);                      // Tools..->ActionCategories...
        string[] GetFormattedModuleCategories(int InstanceID);                      // Tools->Cateories...
        string[] GetFormattedProtocols(int InstanceID);                             // Tools->Protocols...
        string[] GetFormattedDataTypes(int InstanceID);                             // Tools->DataTypes...
        string[] GetFormattedModules(int InstanceID);                               // Tools->Modules...
        string[] GetFormattedActionConverters(int InstanceID);                      // Tools->Conveters...
        string[] GetFormattedNoahApps(int InstanceID);                              // Tools->NoahApps...
        string[] GetFormattedModuleAliases(int InstanceID);                         // Tools->Aliases...

        // Security..
        string[] GetManufacturerSetupKeys(int InstanceID, int manufacturerid);
        IManufacturerSetup[] GetManufacturerSetup(int InstanceID, int manufacturerid, string[] keys);
        void PutManufacturerSetup(int InstanceID, IManufacturerSetup[] setupdata);

        // Security -> Per Mobile App Permissions
        void PutMobileAppPermissions(int InstanceID, int ModuleID, int[] PermissionIDs);
        int[] GetMobileAppPermissions(int InstanceID, int ModuleID);                            // Used First Call
        void DelMobileAppPermissions(int InstanceID, int ModuleID, int[] PermissionIDs);

        // Security -> Application Permissions..
        void PutAppPermissions(int InstanceID, IAppPermission[] appPermissions); //[0] always has new permission for call []= {AppPermission,null,0,0,0,0,0,0}
        IAppPermission[] GetAppPermissions(int InstanceID);
        void DelAppPermissions(int InstanceID, IAppPermission[] appPermissions);

        // Security -> MobileApp -> Apps..
        IMobileApp[] GetMobileApps(int InstanceID);

        // Security -> Mobile Access...
        bool IsHostNameAvailable(int InstanceID, string hostName);
        void AddNameToRemoteHost(int InstanceID, string hostName);
        void DeleteNameForRemoteHost(int InstanceID, string hostName);
        /// <summary>
        /// Both methods return IEnumerable&lt;string&gt;; a caller that needs to walk the result
        /// more than once can copy it with ToList. ClaimRemoteHostNames also takes an ownershipKey
        /// string.
        /// </summary>
        IEnumerable<string> GetNamesForRemoteHost(int InstanceID);
        IEnumerable<string> ClaimRemoteHostNames(int InstanceID, string ownershipKey);
        void ChangeEmail(int InstanceID, string email);
        void PutMobileCnf(int InstanceID, IMobileCnf mobileCnf);
        IMobileCnf GetMobileCnf(int InstanceID);

        // Security ->  AgreementSetUp...
        IDataProcessingAgreement GetAgreement(int InstanceID, IDataProcessingAgreement agreement);
        bool AcceptAgreement(int InstanceID, IAcceptDataProcessingAgreement acceptedAgreement);
        bool RevokeAgreement(int InstanceID);

        // Network Performance / Net Test...
        void LogCollectedLockData(int InstanceID, bool LockEventLocks);
        void RegisterNoahClientExtensionDLL(int InstanceID, string Path);
        void PutValidationFiles(int InstanceID, byte[] ba);
        byte[] NetTest(int InstanceID, byte[] ba);

        // File Service...
        Guid FileOpen(int InstanceID,
            string Path,
            System.IO.FileMode Mode,
            System.IO.FileAccess Access);
        /// <summary>
        /// Count is what the caller asks for; the Length of the returned array is what the caller
        /// actually holds.
        /// </summary>
        byte[] FileRead(int InstanceID, Guid FileHandle, int Count);
        void FileWrite(int InstanceID, Guid FileHandle, byte[] Data, int Count);
        void FileClose(int InstanceID, Guid FileHandle);
        void FileDelete(int InstanceID, string Path);
        void FileCopy(int InstanceID, string SourcePath, string DestinationPath);
        void FileMove(int InstanceID, string SourcePath, string DestinationPath);
        /// <summary>
        /// Both transfer methods take the source path first, ServerPath for GetServerFile and
        /// ClientPath for PutServerFile, and report through an IFileTransferProgress.
        /// </summary>
        void GetServerFile(int InstanceID,
            string ServerPath,
            string ClientPath,
            System.IO.FileMode WriteMode,
            IFileTransferProgress Progress);
        void PutServerFile(int InstanceID,
            string ClientPath,
            string ServerPath,
            System.IO.FileMode WriteMode,
            IFileTransferProgress Progress);
       void RestartMobileServices(int InstanceID, bool INet, bool local);
       /// <summary>
       /// Takes a bool? for each service, so null can be passed for either one, while
       /// GetMobileServicesRunningState returns plain bools.
       /// </summary>
       void SetMobileServicesRunningState(int InstanceID, bool? INetStart, bool? localStart);
       void GetMobileServicesRunningState(int InstanceID, out bool INETRunning, out bool localRunning);
       void PutAppAcceptStates(int InstanceID, IAppAcceptState[] appAccepts);
    }

    /// <summary>
    /// IAction inherits this pair. SetID takes the new id after InstanceID; both are ints, so
    /// swapped arguments still compile.
    /// </summary>
    public interface IBaseObject
    {
        int ID(int InstanceID);
        void SetID(int InstanceID, int ID);
    }

    public interface IConnection
    {
        int InstanceID(int InstanceID);
        NoahAppType ConnectType(int InstanceID);
        object ICallBackType(int InstanceID);
        DateTime ConnectTime(int InstanceID);
        uint WinSesID(int InstanceID);
        string WinUserName(int InstanceID);
        string FullPath(int InstanceID);
    }

    public interface IDataDescr
    {
        short DataType(int InstanceID);
        short DataFmtStd(int InstanceID);
    }

    /// <summary>
    /// Returns an array of short format codes for the given instance, and DataTypeCode returns the
    /// short data type code.
    /// </summary>
    public interface IDataType
    {
        short DataTypeCode(int InstanceID);
        short[] DataFormatTypeStd(int InstanceID);
    }

    /// <summary>
    /// Counts are long, so sizes above int.MaxValue (2,147,483,647 bytes) fit. A percentage is
    /// BytesTransfered * 100 / TotalBytes; for example, 512 of 2048 gives 25. An implementation
    /// computing this with integers must handle a TotalBytes of 0, which would throw
    /// DivideByZeroException.
    /// </summary>
    public interface IFileTransferProgress
    {
        void FileTransferProgress(long BytesTransfered, long TotalBytes);
    }

    /// <summary>
    /// Both ids are short, while IClientCore.UnregisterModule takes its ids as int.
    /// </summary>
    public interface IManufacModulIds
    {
        short ManufactureID(int InstanceID);
        short ManufactureModuleID(int InstanceID);
    }

    public interface IManufacture
    {
        int Code(int InstanceID);
        string Name(int InstanceID);
    }
}
