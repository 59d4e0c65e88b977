using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Licensing.Client;
using Brarovo.Licensing.Core;
using Data.Tests;
using Xunit;

namespace Licensing.Tests
{
    /// <summary>
    /// The licence client's jobs as the start program joins it: made over an empty cache folder, with the
    /// program's client of the licence service over the transport to the server stand-in, which refuses.
    /// </summary>
    public sealed class LicenseServiceClientTests : IDisposable
    {
        private const int ModuleA = 21009110;
        private const int ModuleB = 21009107;

        private readonly ServerRun run = new ServerRun();
        private readonly string cacheFolder = Path.Combine(Path.GetTempPath(), "Licensing.Tests-" + Guid.NewGuid());
        private readonly Recorder mainService = new Recorder(new MainLicenseServiceClient());
        private readonly ILicenseServiceClient client;

        public LicenseServiceClientTests()
        {
            client = LicenseServiceClient.CreateFileCached(cacheFolder, c => { });
            client.SetMainLicenseService(mainService);
        }

        public void Dispose()
        {
            run.Dispose();
            if (Directory.Exists(cacheFolder))
                Directory.Delete(cacheFolder, true);
        }

        [Fact]
        public void SingularConnectionsAreRefusedByTheServerAndNothingIsObtained()
        {
            var response = client.GetSingularConnections(ModuleA, ModuleB);

            Assert.Equal(GetConnectionsResponse.ResponseStatus.Unlicensed, response.Status);
            Assert.Equal("Unlicensed (module " + ModuleA + ")", response.ToString());
            Assert.Equal(new[] { "GetConnections Unlicensed (module " + ModuleA + ")" }, mainService.Answers);
            Assert.Empty(client.GetObtainedConnections());
            Assert.False(File.Exists(Path.Combine(cacheFolder, "ObtainedConnections.xml")));
        }

        [Fact]
        public void PluralConnectionIsRefusedOnlineByTheServerAndOfflineByTheLocalCheck()
        {
            var clientId = Guid.NewGuid();

            Assert.Equal(GetConnectionsResponse.ResponseStatus.Unlicensed, client.GetPluralConnection(ModuleA, clientId).Status);
            Assert.Equal(new[] { "GetConnections Unlicensed (module " + ModuleA + ")" }, mainService.Answers);
            Assert.Equal(GetConnectionsResponse.ResponseStatus.Unlicensed, client.GetPluralConnection(ModuleA, clientId, true).Status);
            Assert.Single(mainService.Answers);
            Assert.Empty(client.GetObtainedConnections());
        }

        [Fact]
        public void ReleaseByModuleByIdAndOfAllObtainedReleasesRemoteOnesOnTheServer()
        {
            var remoteA = new ConnectionInfo(ModuleA, Guid.NewGuid(), false);
            var remoteB = new ConnectionInfo(ModuleB, Guid.NewGuid(), false);
            var local = new ConnectionInfo(ModuleB, Guid.NewGuid(), true);
            client.AddObtainedConnections(new[] { remoteA, local });

            Assert.True(client.TryReleaseConnections(ModuleA));
            Assert.Equal(new[] { "ReleaseConnections " + remoteA.ConnectionId }, mainService.Answers);
            Assert.True(client.TryReleaseConnection(local.ConnectionId));
            Assert.Single(mainService.Answers);
            Assert.Empty(client.GetObtainedConnections());

            client.AddObtainedConnections(new[] { remoteB, local });
            client.TryReleaseObtainedConnections();
            Assert.Equal("ReleaseConnections " + remoteB.ConnectionId, mainService.Answers.Last());
            Assert.Empty(client.GetObtainedConnections());
        }

        [Fact]
        public void LicenceAnswersAsForNoLicence()
        {
            mainService.Inner.UpdateLicenseAndRestrictionsState(client);

            Assert.Equal(0, client.LicenseHash);
            Assert.Equal(0, client.RestrictionsStateHash);
            Assert.Equal("HwId=; Modules: none", client.GetLicense().ToString());
            Assert.False(client.IsModulePresent(ModuleA));
            Assert.Null(client.GetModuleExpireDate(ModuleA));
            Assert.Equal((0, GetConnectionsResponse.ResponseStatus.Unlicensed), client.GetMaxAllowedConnections(ModuleA, DateTime.Now));
            Assert.Equal(7, client.GetRestrictionStateSafe(ModuleA, RestrictionId.GetConnectionsCount, 7));
            Assert.True(client.IsRegionalFeatureEnabled(0, true));
            Assert.False(client.IsRegionalFeatureEnabled(0, false));
            Assert.False(client.IsDeveloperSandboxMode());
            Assert.Equal(new[] { "GetDeveloperSandboxModeInfo False" }, mainService.Answers);
            Assert.False(Directory.Exists(cacheFolder));
        }

        [Fact]
        public void ConnectionIdIsNotValidForAModule()
        {
            Assert.False(client.IsValidConnectionIdForModule(ModuleA, Guid.NewGuid()));
            Assert.Equal(new[] { "IsValidConnectionIdForModule False" }, mainService.Answers);
        }

        [Fact]
        public void ObtainedConnectionsAreKeptAndDeletedAndTheRemoteOnesCached()
        {
            var remote = new ConnectionInfo(ModuleA, Guid.NewGuid(), false);
            var local = new ConnectionInfo(ModuleB, Guid.NewGuid(), true);
            var other = new ConnectionInfo(ModuleB, Guid.NewGuid(), false);

            client.AddObtainedConnections(new[] { remote, local, other });
            client.AddObtainedConnections(new[] { remote });
            Assert.Equal(new[] { remote.ConnectionId, other.ConnectionId, local.ConnectionId }, client.GetObtainedConnections().Select(c => c.ConnectionId));
            Assert.Equal(new[] { false, false, true }, client.GetObtainedConnections().Select(c => c.IsLocal));

            client.DeleteObtainedConnections(new[] { other, local });
            Assert.Equal(new[] { remote.ConnectionId }, client.GetObtainedConnections().Select(c => c.ConnectionId));

            var restarted = LicenseServiceClient.CreateFileCached(cacheFolder, c => { });
            Assert.Equal(new[] { remote.ConnectionId }, restarted.GetObtainedConnections().Select(c => c.ConnectionId));
            Assert.Empty(mainService.Answers);
        }

        [Fact]
        public void ServerThatIsDownFallsBackToTheLocalChecksAndKeepsWhatItCannotRelease()
        {
            var remote = new ConnectionInfo(ModuleA, Guid.NewGuid(), false);
            client.AddObtainedConnections(new[] { remote });
            run.Dispose();

            var error = Assert.Throws<BrarovoServiceConnectionException>(() => mainService.Inner.UpdateLicenseAndRestrictionsState(client));
            Assert.IsAssignableFrom<WebException>(error.InnerException);
            Assert.Equal(GetConnectionsResponse.ResponseStatus.Unlicensed, client.GetSingularConnections(ModuleB).Status);
            Assert.Equal(GetConnectionsResponse.ResponseStatus.Unlicensed, client.GetPluralConnection(ModuleB, Guid.NewGuid()).Status);
            Assert.False(client.TryReleaseConnections(ModuleA));
            Assert.False(client.TryReleaseConnection(remote.ConnectionId));
            Assert.False(client.IsValidConnectionIdForModule(ModuleA, remote.ConnectionId));
            Assert.Throws<BrarovoServiceConnectionException>(() => client.IsDeveloperSandboxMode());
            Assert.Equal(new[] { remote.ConnectionId }, client.GetObtainedConnections().Select(c => c.ConnectionId));
            Assert.Empty(mainService.Answers);
        }

        [Fact]
        public void ServerFaultIsARemoteFailureThatFallsBackToTheLocalChecks()
        {
            RemoteMethodCaller.ServerAddress += "missing/";

            Assert.Equal(GetConnectionsResponse.ResponseStatus.Unlicensed, client.GetSingularConnections(ModuleA).Status);
            Assert.Throws<ServerFault>(() => mainService.Inner.GetConnections(new[] { Tuples.Pair(Guid.NewGuid(), ModuleA) }));
            Assert.Empty(mainService.Answers);
        }

        [Fact]
        public void BrokenCacheFilesStartTheClientEmpty()
        {
            Directory.CreateDirectory(cacheFolder);
            foreach (var name in new[] { "ObtainedConnections", "RequestedConnections", "License", "LicenseServiceClientState" })
                File.WriteAllText(Path.Combine(cacheFolder, name + ".xml"), "<broken");

            var started = LicenseServiceClient.CreateFileCached(cacheFolder, c => { });

            Assert.Empty(started.GetObtainedConnections());
            Assert.Equal("HwId=; Modules: none", started.GetLicense().ToString());
            Assert.Equal(0, started.LicenseHash);
        }

        /// <summary>
        /// Hands each call on to the program's client of the licence service and notes what the server answered.
        /// </summary>
        private sealed class Recorder : IMainLicenseService
        {
            public Recorder(MainLicenseServiceClient inner)
            {
                Inner = inner;
            }

            public MainLicenseServiceClient Inner { get; private set; }

            public List<string> Answers { get; } = new List<string>();

            public GetConnectionsResponse GetConnections(IEnumerable<Pair<Guid, int>> connectionAndModuleIds, TimeSpan? timeout = null)
            {
                var response = Inner.GetConnections(connectionAndModuleIds, timeout);
                Answers.Add("GetConnections " + response);
                return response;
            }

            public void ReleaseConnections(TimeSpan? timeout = null, params Guid[] connectionIds)
            {
                Inner.ReleaseConnections(timeout, connectionIds);
                Answers.Add("ReleaseConnections " + string.Join(", ", connectionIds));
            }

            public bool IsValidConnectionIdForModule(int moduleId, Guid connectionId)
            {
                var valid = Inner.IsValidConnectionIdForModule(moduleId, connectionId);
                Answers.Add("IsValidConnectionIdForModule " + valid);
                return valid;
            }

            public bool GetDeveloperSandboxModeInfo()
            {
                var sandbox = Inner.GetDeveloperSandboxModeInfo();
                Answers.Add("GetDeveloperSandboxModeInfo " + sandbox);
                return sandbox;
            }
        }
    }
}
