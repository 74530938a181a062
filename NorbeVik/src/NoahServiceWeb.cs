/*
 * Implements the web contract as a single WCF service instance that holds one Noah client
 * connection for its whole lifetime. The constructor opens that connection and keeps the instance
 * id that every later call needs. GetSessions asks the client for every action of one module,
 * drops removed actions and groups the rest into sessions in the order each session id first
 * appears. Close releases the connection and then kills the process handed to the constructor, so
 * it must be the last call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using log4net;
using MiraLio;
using Privevex.Noah.ClientIF;
using Stubs;

namespace EltetraNoahServiceWeb
{
    /// <summary>
    /// Hands the Eltetra audiogram module's Noah actions to Auris, grouped by session.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class NoahServiceWeb : INoahServiceWeb
    {
        /// <summary>
        /// Only actions stored under this module ID are read by GetSessions.
        /// </summary>
        private const int EltetraAudModuleID = 14024709;

        private readonly Process _proc;
        private readonly ILog _log;
        private readonly IClientCore _client;
        private readonly int _instanceId;

        public NoahServiceWeb(Process proc, ILog log)
        {
            _proc = proc;
            _log = log;
            // Initialize registers the connection under the given process's session id, the
            // current user name and the main module's file path. Its out value is reused on every
            // later call and again in Uninitialize.
            _client = NoahServer.GetClientCore();
            _client.Initialize(null, "localhost", null, NoahAppType.Module, null, (uint)proc.SessionId,
                Environment.UserName, proc.MainModule.FileName, out _instanceId);
        }

        public List<EltetraSession> GetSessions()
        {
            try
            {
                var sessions = new List<EltetraSession>();
                // Every action of the module is read, including removed ones; removed actions are
                // filtered below.
                foreach (IAction action in _client.GetActionCollection(_instanceId, EltetraAudModuleID))
                {
                    action.Retrieve(_instanceId, out int id, out DateTime createDate, out DateTime lastModifiedDate,
                        out int sessionId, out int userId, out string userInitials, out int moduleId,
                        out string description, out short deviceType, out short dataTypeCode, out short dataFmtStd,
                        out short dataFmtExt, out bool removed, out bool hidden, out DateTime actionGroup,
                        out Guid actionGuid);
                    // A session whose actions are all removed never gets an entry, because a
                    // session is only created when a kept action is met.
                    if (removed)
                        continue;

                    // FirstOrDefault scans the list for each action, so the cost grows with
                    // sessions times actions. The first kept action of a session decides where
                    // that session sits in the result.
                    EltetraSession session = sessions.FirstOrDefault(s => s.Id == sessionId);
                    if (session == null)
                    {
                        // The session's CreateDate is the create date of its first kept action,
                        // written in the sortable "s" pattern (yyyy-MM-ddTHH:mm:ss) with no time
                        // zone.
                        session = new EltetraSession { Id = sessionId, CreateDate = createDate.ToString("s"), Actions = new List<NoahAction>() };
                        sessions.Add(session);
                    }
                    session.Actions.Add(new NoahAction
                    {
                        Id = id,
                        CreateDate = createDate,
                        LastModifiedDate = lastModifiedDate,
                        UserInitials = userInitials,
                        ModuleId = moduleId,
                        Description = description,
                        DeviceType = deviceType,
                        DataType = new EltetraDataType { Code = dataTypeCode, Format = dataFmtStd, FormatExt = dataFmtExt },
                        Hidden = hidden,
                        ActionGroup = actionGroup,
                        ActionGUID = actionGuid,
                        ReferencedActions = action.ReferencedActionIDs(_instanceId)
                    });
                }
                return sessions;
            }
            catch (Exception e)
            {
                _log.Error("Error in NoahServiceWeb.GetSessions: " + e);
                // After logging, the exception is rethrown, so the WCF caller gets a fault rather
                // than a partial list.
                throw;
            }
        }

        /// <summary>
        /// Errors here are only logged, so the caller gets a normal reply even when shutdown
        /// failed.
        /// </summary>
        public void Close()
        {
            try
            {
                _client.Uninitialize(_instanceId);
                // The kill comes after Uninitialize, so the connection is released first. It sits
                // in the same try block, so if Uninitialize throws, the process is not killed.
                _proc.Kill();
            }
            catch (Exception e)
            {
                _log.Error("Error in NoahServiceWeb.Close: " + e);
            }
        }
    }
}
