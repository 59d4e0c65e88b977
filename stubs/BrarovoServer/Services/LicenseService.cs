/*
 * Stands in for the server's "license" service (client: 021's MainLicenseServiceClient), which hands out the
 * licence and the connections that the vendor's licence server grants. This stand-in always refuses: it has no
 * licence and no restrictions' state to give, grants no connection (Unlicensed for the first module asked),
 * knows no connection id, and is not a developer sandbox.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Common;
using Brarovo.Licensing.Client;
using Brarovo.Licensing.Core;

namespace BrarovoServer.Services
{
    [Service("license")]
    public class LicenseService
    {
        public LicenseService(EntityStore store)
        {
        }

        /// <summary>
        /// No licence: the client's hashes stay as they are, with nothing to apply.
        /// </summary>
        public LicenseAndRestrictionsState GetLicenseAndRestrictionsState(int licenseHash, int restrictionsStateHash)
        {
            return new LicenseAndRestrictionsState();
        }

        public GetConnectionsResponse GetConnections(List<Pair<Guid, int>> connectionAndModuleIds)
        {
            return new GetConnectionsResponse(GetConnectionsResponse.ResponseStatus.Unlicensed, connectionAndModuleIds.First().Second);
        }

        /// <summary>
        /// No connection was given, so none is held to release.
        /// </summary>
        public void ReleaseConnections(List<Guid> connectionIds)
        {
        }

        public bool IsValidConnectionIdForModule(int moduleId, Guid connectionId)
        {
            return false;
        }

        public bool GetDeveloperSandboxModeInfo()
        {
            return false;
        }
    }
}
