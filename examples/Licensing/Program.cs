/*
 * Asks the licence client of 021 for each of its jobs, as a caller of it would: the client is made over an
 * empty licence cache folder and handed its main service, the program's client of the server's licence service
 * at BrarovoServerAddress in App.config (the stand-in, stubs/BrarovoServer, started first, always refuses).
 */
using System;
using System.IO;
using System.Linq;
using Brarovo.Data;
using Brarovo.Licensing.Client;
using Brarovo.Licensing.Core;

namespace Licensing
{
    internal static class Program
    {
        private const int RegionalFeaturesModule = 21009110;
        private const int SandboxModule = 21009107;

        private static void Main()
        {
            // The wire names of the product's types, as the start program registers them.
            DeliveryEntitiesRegistry.RegisterClasses();
            var cacheFolder = Path.Combine(Path.GetTempPath(), "LicenseCache-" + Guid.NewGuid());
            var client = LicenseServiceClient.CreateFileCached(cacheFolder, c => Console.WriteLine("Regional features changed"));
            var mainService = new MainLicenseServiceClient();
            client.SetMainLicenseService(mainService);
            try
            {
                mainService.UpdateLicenseAndRestrictionsState(client);
                Console.WriteLine("Licence state from the server applied; hashes " + client.LicenseHash + ", " + client.RestrictionsStateHash);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Licence state not received: " + ex.Message);
            }

            // 1. Singular connections for modules.
            Console.WriteLine("Singular connections for " + RegionalFeaturesModule + ", " + SandboxModule + ": "
                + client.GetSingularConnections(RegionalFeaturesModule, SandboxModule));
            PrintObtained(client);

            // 2. A plural connection for a client id, online and offline.
            var clientId = Guid.NewGuid();
            Console.WriteLine("Plural connection online: " + client.GetPluralConnection(RegionalFeaturesModule, clientId));
            Console.WriteLine("Plural connection offline: " + client.GetPluralConnection(RegionalFeaturesModule, clientId, true));

            // 4. The licence.
            Console.WriteLine("Licence: " + client.GetLicense());
            Console.WriteLine("Module " + RegionalFeaturesModule + " present: " + client.IsModulePresent(RegionalFeaturesModule)
                + ", expires: " + (client.GetModuleExpireDate(RegionalFeaturesModule)?.ToString() ?? "none"));
            var (allowed, status) = client.GetMaxAllowedConnections(RegionalFeaturesModule, DateTime.Now);
            Console.WriteLine("Max allowed connections today: " + allowed + " (" + status + ")");
            Console.WriteLine("Restriction state Demo (default -1): " + client.GetRestrictionStateSafe(RegionalFeaturesModule, RestrictionId.Demo, -1));
            Console.WriteLine("Regional feature 0 (default true): " + client.IsRegionalFeatureEnabled(0, true));
            try
            {
                Console.WriteLine("Developer sandbox mode: " + client.IsDeveloperSandboxMode());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Developer sandbox mode not known: " + ex.Message);
            }

            // 5. A connection id checked for a module.
            Console.WriteLine("Connection " + clientId + " valid: " + client.IsValidConnectionIdForModule(RegionalFeaturesModule, clientId));

            // 6. Obtained connections kept and deleted, as another process of the terminal hands them on.
            var remote = new ConnectionInfo(RegionalFeaturesModule, Guid.NewGuid(), false);
            var local = new ConnectionInfo(SandboxModule, Guid.NewGuid(), true);
            var other = new ConnectionInfo(SandboxModule, Guid.NewGuid(), false);
            client.AddObtainedConnections(new[] { remote, local, other });
            PrintObtained(client);
            client.DeleteObtainedConnections(new[] { other });
            PrintObtained(client);

            // 3. Release by module (the remote one), by id (the local one), and all that was obtained.
            Console.WriteLine("Release by module: " + client.TryReleaseConnections(RegionalFeaturesModule));
            Console.WriteLine("Release by id: " + client.TryReleaseConnection(local.ConnectionId));
            PrintObtained(client);
            client.AddObtainedConnections(new[] { other });
            client.TryReleaseObtainedConnections();
            PrintObtained(client);

            Directory.Delete(cacheFolder, true);
        }

        private static void PrintObtained(ILicenseServiceClient client)
        {
            var connections = client.GetObtainedConnections();
            Console.WriteLine("Obtained connections: " + (connections.Length == 0
                ? "none"
                : string.Join(", ", connections.Select(c => c.ModuleId + " " + c.ConnectionId + (c.IsLocal ? " local" : "")))));
        }
    }
}
