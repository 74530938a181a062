using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Xml.Linq;
using MiraLio;
using Xunit;

namespace Tests
{
    public class NorbeVikTests
    {
        // NorbeVik serves on the port that TelsaVex reserves for Noah.
        private static readonly string Service = "http://localhost:" + Parts.Setting("TelsaVex", "TelsaVex.exe", "ServerPort") + "/";

        /// <summary>
        /// The four seeded actions are chosen so that each case shows up in the result. Action 1 is
        /// fully filled in for session 7, and action 2 in the same session is removed. Action 3
        /// opens session 8, and action 4 has another module ID, so it must be left out. Attribute
        /// names match Retrieve's out parameter names, and any attribute that is missing comes back
        /// as its type's default.
        /// </summary>
        private const string State = @"<NoahServer>
  <Action Id='1' ModuleID='14024709' SessionID='7' CreateDate='2026-03-01T10:00:00' LastModifiedDate='2026-03-01T10:05:00'
          UserID='3' UserInitials='AB' Description='Audiogram' DeviceType='2' DataTypeCode='1' DataFmtStd='100' DataFmtExt='4'
          Removed='false' Hidden='true' ActionGroup='2026-03-01T09:00:00' ActionGUID='6f1c2b1e-8a0e-4d0a-9d7e-1b2c3d4e5f60' ReferencedActionIDs='2 3' />
  <Action Id='2' ModuleID='14024709' SessionID='7' CreateDate='2026-03-01T10:10:00' Removed='true' />
  <Action Id='3' ModuleID='14024709' SessionID='8' CreateDate='2026-04-02T09:00:00' Description='Later' />
  <Action Id='4' ModuleID='14024710' SessionID='7' CreateDate='2026-03-01T10:00:00' Description='Other module' />
</NoahServer>";

        /// <summary>
        /// This throws WebException while the service is not listening yet, which the polling below
        /// treats as "not ready".
        /// </summary>
        private static List<EltetraSession> GetSessions()
        {
            using (var client = new WebClient())
            using (var stream = client.OpenRead(Service + "GetSessions"))
                return (List<EltetraSession>)new DataContractJsonSerializer(typeof(List<EltetraSession>)).ReadObject(stream);
        }

        [Fact]
        public void ServesTheModuleSessionsStartsAurisAndClosesThroughTheService()
        {
            string tmp = Parts.NewTempDir();
            File.WriteAllText(Path.Combine(tmp, "NoahServer.xml"), State);

            using (Process norbeVik = Parts.Start("NorbeVik", "NorbeVik.exe", "", tmp))
            {
                try
                {
                    List<EltetraSession> sessions = null;
                    // Eventually calls the lambda once more after the first success, so sessions
                    // ends up holding the result of a second request.
                    Assert.True(Parts.Eventually(() =>
                    {
                        try { sessions = GetSessions(); return true; }
                        catch (WebException) { return false; }
                    }));

                    // Ids 7 and 8 in this order confirm that action 4's module was filtered out
                    // and that sessions keep the order of the collection.
                    Assert.Equal(new[] { 7, 8 }, sessions.Select(s => s.Id));
                    // The session's CreateDate string equals action 1's CreateDate attribute,
                    // because "s" formatting gives back the same pattern.
                    Assert.Equal("2026-03-01T10:00:00", sessions[0].CreateDate);
                    // Single holds because removed action 2 was dropped from session 7.
                    NoahAction action = sessions[0].Actions.Single();
                    Assert.Equal(1, action.Id);
                    Assert.Equal(new DateTime(2026, 3, 1, 10, 5, 0), action.LastModifiedDate.ToUniversalTime());
                    Assert.Equal("AB", action.UserInitials);
                    Assert.Equal(14024709, action.ModuleId);
                    Assert.Equal("Audiogram", action.Description);
                    Assert.Equal(2, action.DeviceType);
                    // Code, Format and FormatExt map from DataTypeCode, DataFmtStd and DataFmtExt.
                    Assert.Equal(new[] { 1, 100, 4 }, new[] { action.DataType.Code, action.DataType.Format, action.DataType.FormatExt });
                    Assert.True(action.Hidden);
                    Assert.Equal(new Guid("6f1c2b1e-8a0e-4d0a-9d7e-1b2c3d4e5f60"), action.ActionGUID);
                    // The space-separated "2 3" comes back as ids 2 and 3, even though action 2 is
                    // removed.
                    Assert.Equal(new[] { 2, 3 }, action.ReferencedActions);
                    Assert.Equal("Later", sessions[1].Actions.Single().Description);
                    Assert.True(File.Exists(Path.Combine(tmp, "Auris.log")));

                    // The process ends while it answers, so the reply may be cut off.
                    try { new WebClient().DownloadString(Service + "Close"); }
                    catch (WebException) { }
                    // Twenty seconds are allowed for the process to end after Close.
                    Assert.True(norbeVik.WaitForExit(20000));
                    // Close's Uninitialize removes the Connection element that the constructor's
                    // Initialize added.
                    Assert.Empty(XDocument.Load(Path.Combine(tmp, "NoahServer.xml")).Root.Elements("Connection"));
                }
                finally
                {
                    // Runs when an assertion fails, so a failing test does not leave NorbeVik
                    // running.
                    if (!norbeVik.HasExited)
                        norbeVik.Kill();
                }
            }
        }
    }
}
