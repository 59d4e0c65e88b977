/*
 * Keeps the current license, the restriction state and the set of held connections for a licensing
 * client, and hands out or releases connections for licensed modules. Connection requests go to
 * the main license service first, and the client falls back to a local check against the cached
 * license when that call throws. The license, restriction state, service state, requested
 * connections and remote-obtained connections are written through the information accessor, so a
 * file-cached client can reload them at start. Locally granted connections live only in memory.
 * One recursive reader/writer lock guards the shared state; the license and regional features are
 * volatile snapshots that some readers use without it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using JetBrains.Annotations;
using log4net;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;
using Brarovo.Licensing.Core;
using Brarovo.Licensing.Core.Restrictions;

namespace Brarovo.Licensing.Client
{
    /// <summary>
    /// The constructor is private, so instances come from the two factory methods.
    /// SetMainLicenseService must be called before any method that talks to the main service.
    /// </summary>
    public sealed class LicenseServiceClient : ILicenseServiceClient
    {
        /// <summary>
        /// The logger and the request timeout are set in the static constructor.
        /// </summary>
        private static readonly ILog Log;
        private static readonly TimeSpan LicenseRequestTimeout;

        /// <summary>
        /// Persistence for every cached piece of state; it is never null.
        /// </summary>
        private readonly ILicenseInformationAccessor informationAccessor;
        /// <summary>
        /// Recursion is supported because locked methods call other locked methods. For example,
        /// GetSingularConnections holds the upgradeable read lock while GetObtainedConnections
        /// takes a read lock, and CreateLocalConnections can reach GetModuleExpireDateInternal,
        /// which takes the write lock while the write lock is already held.
        /// </summary>
        private readonly ReaderWriterLockSlim licenseLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Optional callback that runs when the regional feature list changes; CreateCustomCached
        /// leaves it null.
        /// </summary>
        private readonly Action<ILicenseServiceClient> dumpRegionalFeatures;

        /// <summary>
        /// Replaced as a whole rather than edited: PutState returns a new instance, which is then
        /// assigned and saved.
        /// </summary>
        private RestrictionsState restrictionsState = new RestrictionsState();
        private LicenseServiceClientState serviceState = new LicenseServiceClientState();
        private ObtainedConnections obtainedConnectionsFromMainService = new ObtainedConnections();
        /// <summary>
        /// Maps a locally granted connection or client Guid to its module id. It is kept in memory
        /// only and is never passed to the accessor.
        /// </summary>
        private readonly Dictionary<Guid, int> localObtainedConnections = new Dictionary<Guid, int>();
        /// <summary>
        /// Holds the request Guid per module between a remote request and its success, so a retry
        /// reuses the same Guid.
        /// </summary>
        private RequestedConnections requestedConnections = new RequestedConnections();

        /// <summary>
        /// Volatile so that lock-free readers such as IsModulePresent and GetMaxAllowedConnections
        /// see the latest assigned license.
        /// </summary>
        private volatile License license = new License();
        /// <summary>
        /// Null means the license has no regional feature restriction, so IsRegionalFeatureEnabled
        /// returns the caller's default.
        /// </summary>
        private volatile IReadOnlyList<bool> regionalFeatures;
        /// <summary>
        /// Set only through SetMainLicenseService; the remote and sandbox calls use it without a
        /// null check.
        /// </summary>
        private IMainLicenseService mainService;

        private LicenseServiceClient(ILicenseInformationAccessor informationAccessor, Action<ILicenseServiceClient> dumpRegionalFeatures)
        {
            if (informationAccessor == null) throw new ArgumentNullException("informationAccessor");
            this.informationAccessor = informationAccessor;
            this.dumpRegionalFeatures = dumpRegionalFeatures;
        }

        /// <summary>
        /// Creates License service client with cached storage provided by file accessor.
        /// </summary>
        /// <param name="licenseFolder">Local cache path .</param>
        /// <param name="dumpRegionalFeatures">A method used for regional features writing.</param>
        public static ILicenseServiceClient CreateFileCached(string licenseFolder, Action<ILicenseServiceClient> dumpRegionalFeatures)
        {
            if (licenseFolder == null) throw new ArgumentNullException("licenseFolder");
            if (dumpRegionalFeatures == null) throw new ArgumentNullException("dumpRegionalFeatures");

            var client = new LicenseServiceClient(new LicenseInformationAccessor(licenseFolder), dumpRegionalFeatures);

            client.LoadCachedInfo();

            return client;
        }

        /// <summary>
        /// Creates License service client with custom storage provided by accessor.
        /// </summary>
        public static ILicenseServiceClient CreateCustomCached(ILicenseInformationAccessor informationAccessor)
        {
            if (informationAccessor == null) throw new ArgumentNullException("informationAccessor");

            return new LicenseServiceClient(informationAccessor, dumpRegionalFeatures: null);
        }

        public int LicenseHash
        {
            get { return serviceState.LicenseHash; }
        }

        public int RestrictionsStateHash
        {
            get { return serviceState.RestrictionsStateHash; }
        }

        static LicenseServiceClient()
        {
            Log = LogFactory.Instance.GetLogger(typeof(LicenseServiceClient));
            LicenseRequestTimeout = TimeSpan.FromSeconds(15);

            // Registers ConnectionsAndExpirations under that name with EntitiesRegistryBase,
            // before any instance exists.
            EntitiesRegistryBase.AddType(typeof(ConnectionsAndExpirations), "ConnectionsAndExpirations");
        }

        public void SetMainLicenseService(IMainLicenseService svc)
        {
            mainService = svc;
        }

        /// <summary>
        /// Gets current license object.
        /// </summary>
        public License GetLicense()
        {
            return license;
        }

        /// <summary>
        /// Runs under the write lock. Missing requested or obtained connections fall back to empty
        /// ones. A missing license or service state ends loading early, and the finally block still
        /// applies whatever was loaded. Restrictions are loaded only while the cached service state
        /// is still valid, so an out-of-date cache keeps the empty RestrictionsState.
        /// </summary>
        private void LoadCachedInfo()
        {
            Log.Debug("Cached state loading started..");

            LicenseServiceClientState loadedServiceState = null;
            License loadedLicense = null;
            using (licenseLock.GetWriteLock())
            {
                try
                {
                    if (!informationAccessor.Load(out requestedConnections))
                    {
                        requestedConnections = new RequestedConnections();
                    }
                    Log.Debug("Requested connections: " + requestedConnections);

                    if (!informationAccessor.Load(out obtainedConnectionsFromMainService))
                    {
                        obtainedConnectionsFromMainService = new ObtainedConnections();
                    }
                    Log.Debug("Obtained connections: " + obtainedConnectionsFromMainService);

                    // Obtained connections from an older cache may lack an id and revision, so
                    // defaults are filled in before any later revision increment.
                    obtainedConnectionsFromMainService.InitialaizeIdAndRevisionIfDefault();

                    // Returning here still runs the finally block. With no license loaded, nothing
                    // is applied there and the default service state stays in place.
                    if (!informationAccessor.Load(out loadedLicense))
                    {
                        Log.Debug("Cached license loaded failed.");

                        //license and restrictions loaded from offline cache only if license is valid
                        return;
                    }
                    Log.Debug("License loaded: " + loadedLicense);

                    // Returning here applies the loaded license in finally, but leaves
                    // restrictionsState empty and serviceState at its default.
                    if (!informationAccessor.Load(out loadedServiceState))
                    {
                        Log.Debug("Service state loading failed.");

                        //license and restrictions loaded from offline cache only if license is valid
                        return;
                    }
                    Log.Debug("ServiceState loaded: " + loadedServiceState);

                    bool isServiceStateValid = IsLicenseServiceStateValid(loadedServiceState);
                    Log.Debug("ServiceState: " + (isServiceStateValid ? "valid" : "expired or locked"));
                    if (isServiceStateValid)
                    {
                        // If this load fails, the state is reset to empty, so a failed load is
                        // treated the same as an absent one.
                        if (!informationAccessor.Load(out restrictionsState))
                        {
                            restrictionsState = new RestrictionsState();
                        }
                        Log.Debug("RestrictionsState: " + restrictionsState);
                    }
                }
                catch(Exception ex)
                {
                    // Any exception is logged and swallowed; the finally block still applies any
                    // license and service state read before it.
                    Log.Error("Unable to load cached license info.", ex);
                }
                finally
                {
                    if(loadedLicense != null)
                        UpdateLicense(loadedLicense);
                    serviceState = loadedServiceState ?? serviceState;

                    Log.Debug("Cashed state loaded.");
                }
            }
        }

        /// <summary>
        /// A null or empty data string means that part is unchanged. The hashes are stored even
        /// when their data is empty. ValidTill is compared by date only, so a new time on the same
        /// day is ignored. The service state is saved only when one of its three values changed.
        /// </summary>
        public void SetLicenseAndRestrictionsState(string licenseData, int licenseHash, string stateData, int stateHash, DateTime? validTill)
        {
            using (licenseLock.GetWriteLock())
            {
                if (!string.IsNullOrEmpty(licenseData))
                {
                    // Deserialization errors are not caught and leave the client unchanged,
                    // because the update happens after deserialization.
                    License newLicense = Serializer.Deserialize<License>(licenseData, true);
                    UpdateLicense(newLicense);
                    informationAccessor.Save(newLicense);
                    Log.Debug(string.Format("New license obtained. Hash={0} License={1}", licenseHash, newLicense));
                }

                if (!string.IsNullOrEmpty(stateData))
                {
                    Dictionary<Pair, object> newState = Serializer.Deserialize<Dictionary<Pair, object>>(stateData, true);
                    // The received state replaces the whole restriction state, including any
                    // expiry recorded locally by GetModuleExpireDateInternal.
                    restrictionsState = new RestrictionsState(newState);
                    informationAccessor.Save(restrictionsState);
                    Log.Debug(string.Format("New restrictions state obtained. Hash={0} Restrictions={1}", stateHash, restrictionsState));
                }

                bool isStateChanged = false;
                if (licenseHash != serviceState.LicenseHash)
                {
                    serviceState.LicenseHash = licenseHash;
                    isStateChanged = true;
                }
                if (stateHash != serviceState.RestrictionsStateHash)
                {
                    serviceState.RestrictionsStateHash = stateHash;
                    isStateChanged = true;
                }
                if (validTill.HasValue && validTill.Value.Date != serviceState.ValidTill.Date)
                {
                    serviceState.ValidTill = validTill.Value;
                    isStateChanged = true;
                }
                if (isStateChanged) informationAccessor.Save(serviceState);
            }
        }

        /// <summary>
        /// Swaps the license first and then recomputes regional features from it. The previous
        /// feature list is kept so the callback fires only on a real change.
        /// </summary>
        private void UpdateLicense(License newLicense)
        {
            if(newLicense == null)
                throw new ArgumentNullException("newLicense");

            var oldRegionalFeatures = regionalFeatures;

            license = newLicense;
            // A threshold with a non-hex character makes byte.Parse throw here, and the exception
            // goes to the caller.
            var newRegionalFeatures = CalculateRegionalFeatures(license);
            regionalFeatures = newRegionalFeatures;

            DumpRegionalFeatures(oldRegionalFeatures, newRegionalFeatures);
        }

        /// <summary>
        /// Compares against local time; a ValidTill equal to now already counts as invalid.
        /// </summary>
        private static bool IsLicenseServiceStateValid(LicenseServiceClientState state)
        {
            return state.ValidTill > DateTime.Now;
        }

        /// <summary>
        /// Returns null only when the check time is strictly after the threshold. A check exactly
        /// at the threshold still returns the threshold.
        /// </summary>
        private static DateTime? GetExpireDateByExpiredDateRestriction([NotNull] Restriction expireDateRestriction, DateTime checkOnDate)
        {
            var expireDate = (DateTime)expireDateRestriction.Threshold;
            if (checkOnDate > expireDate)
                return null;

            return expireDate;
        }

        /// <summary>
        /// Walks the list in its own order and takes the first entry that has no end or whose end
        /// plus one day is not before the check time. The extra day keeps an entry usable through
        /// the day after its To value. An open-ended entry yields DateTime.MaxValue, and null is
        /// returned when every entry ended more than a day earlier.
        /// </summary>
        private static DateTime? GetExpireDateByConnectionsAndExpirationsRestriction([NotNull] Restriction restriction, DateTime checkOnDate)
        {
            var connectionsAndExpirations = ((ConnectionsAndExpirations)restriction.Threshold).List;
            var currentConnectionAndExpiration = connectionsAndExpirations.FirstOrDefault(cae => !cae.To.HasValue || cae.To.Value.AddDays(1) >= checkOnDate);

            return currentConnectionAndExpiration != null ? currentConnectionAndExpiration.To ?? DateTime.MaxValue : (DateTime?)null;
        }
        
        /// <summary>
        /// Reads the license snapshot once, so a concurrent UpdateLicense cannot mix two licenses.
        /// Returns null for an absent module and MaxValue when the module has neither expiry
        /// restriction. Returns null without flagging a save when an expiry is already recorded. An
        /// ExpireDate restriction takes precedence over ConnectionsAndExpirations. saveExpiredState
        /// is true only when the module has just been found expired and nothing is recorded yet.
        /// </summary>
        private DateTime? GetModuleExpireDateLockFree(int moduleId, DateTime checkOnDate, out bool saveExpiredState)
        {
            var currentLicense = license;

            saveExpiredState = false;

            if (!currentLicense.IsModulePresent(moduleId)) return null;

            var expirations = currentLicense.TryGetRestriction(moduleId, RestrictionId.ExpireDate);
            var connections = currentLicense.TryGetRestriction(moduleId, RestrictionId.ConnectionsAndExpirations);

            if (expirations == null && connections == null) return DateTime.MaxValue;
            if (restrictionsState.IsStatePresent(moduleId, RestrictionId.ExpireDate))
            {
                Log.Debug(string.Format("Already expired: {0}", moduleId));
                return null;
            }

            var moduleExpireDate =
                expirations != null ?
                    GetExpireDateByExpiredDateRestriction(expirations, checkOnDate) :
                    GetExpireDateByConnectionsAndExpirationsRestriction(connections, checkOnDate);

            saveExpiredState = moduleExpireDate == null;
            return moduleExpireDate;
        }

        /// <summary>
        /// First expiry of a module is recorded once. The date is stored in the restriction state,
        /// and the restrictions hash is reset to 0 so the stored hash no longer matches any state
        /// hash the caller supplies. Later calls return null through the IsStatePresent check
        /// without taking the write lock.
        /// </summary>
        private DateTime? GetModuleExpireDateInternal(int moduleId, DateTime checkOnDate)
        {
            DateTime? expireDate = GetModuleExpireDateLockFree(moduleId, checkOnDate, out var saveExpiredState);
            if(!saveExpiredState)
                return expireDate;

            //license is expired, but restriction does not have something expired - need obtain write lock for upgradable-read lock to save state
            bool isWriteLockHeldByCurrentThread = licenseLock.IsUpgradeableReadLockHeld || licenseLock.IsWriteLockHeld;
            // The lock-held flag is read before taking the write lock. Only a caller that held
            // neither lock could have let another thread record the expiry in between, so only
            // that case checks again.
            using (licenseLock.GetWriteLock())
            {
                //extra check to prevent race possibility
                if (!isWriteLockHeldByCurrentThread)
                {
                    expireDate = GetModuleExpireDateLockFree(moduleId, checkOnDate, out saveExpiredState);
                    if (!saveExpiredState)
                        return expireDate;
                }

                Log.Debug(string.Format("First time expired {0}={1}", moduleId, checkOnDate));

                Log.Debug(string.Format("Set local restriction and reset hash. [{0}, {1}]={2}", moduleId, RestrictionId.ExpireDate, checkOnDate));
                restrictionsState = restrictionsState.PutState(moduleId, RestrictionId.ExpireDate, checkOnDate);
                informationAccessor.Save(restrictionsState);
                serviceState.RestrictionsStateHash = 0;
                informationAccessor.Save(serviceState);

                return null;
            }
        }

        public DateTime? GetModuleExpireDate(int moduleId)
        {
            // Uses local time, matching the ValidTill check.
            return GetModuleExpireDateInternal(moduleId, DateTime.Now);
        }

        public T GetRestrictionStateSafe<T>(int moduleId, RestrictionId restrictionId, T defaultValue)
        {
            using (licenseLock.GetReadLock())
            {
                return restrictionsState.GetStateSafe(moduleId, restrictionId, defaultValue);
            }
        }

        public bool IsModulePresent(int moduleId)
        {
            // access to the license member is thread safe
            return license.IsModulePresent(moduleId);
        }

        /// <summary>
        /// The main service call runs before the read lock is taken, so a remote call does not hold
        /// the lock. The mainService reference is used without a null check.
        /// </summary>
        public bool IsDeveloperSandboxMode()
        {
            var hasSandBoxModule = mainService.GetDeveloperSandboxModeInfo();

            using (licenseLock.GetReadLock())
            {
                // determine IsDeveloperSandboxMode by special module or by zero hardwareId
                return hasSandBoxModule || license.HwId.Equals("0", StringComparison.CurrentCultureIgnoreCase) || IsModulePresent(21009107);
            }
        }

        /// <summary>
        /// Treats a module as covered when any obtained connection, local or remote, exists for it.
        /// If every id is covered, it returns Success without contacting the service. Otherwise it
        /// requests only the uncovered ids. A remote failure (null) falls back to the local check,
        /// while a non-success remote answer is returned unchanged.
        /// </summary>
        public GetConnectionsResponse GetSingularConnections(params int[] moduleIds)
        {
            if (moduleIds == null) throw new ArgumentNullException("moduleIds");
            if (moduleIds.Length == 0) throw new ArgumentException("Module ids sequence is empty.", "moduleIds");

            using (licenseLock.GetUpgradeableReadLock())
            {
                // GetObtainedConnections takes a read lock inside the upgradeable lock; the lock's
                // recursion policy allows this.
                var withAlreadyObtainedConnections =
                    (from id in moduleIds
                     join info in GetObtainedConnections() on id equals info.ModuleId
                     select id)
                    .ToList();
                if (withAlreadyObtainedConnections.Count == moduleIds.Length)
                {
                    Log.Debug("Using existing connections for modules " + string.Join(", ", moduleIds));
                    return new GetConnectionsResponse(GetConnectionsResponse.ResponseStatus.Success);
                }

                // Except also removes duplicate ids, so a module listed twice is requested once.
                var reallyNewRequests = moduleIds.Except(withAlreadyObtainedConnections).ToList();
                if (withAlreadyObtainedConnections.Count == 0) Log.Debug("Acquiring new connections for modules " + string.Join(", ", reallyNewRequests));
                else Log.Debug("Acquiring new connections for modules " + string.Join(", ", reallyNewRequests) + ", using existing connections for module " + string.Join(", ", withAlreadyObtainedConnections));

                using (licenseLock.GetWriteLock())
                {
                    // The request Guid is reused if one is already pending for the module, and it
                    // is saved before the remote call so it is still there if the process stops
                    // during the call.
                    var newRequests = reallyNewRequests.Select(id => Tuples.Pair(requestedConnections.GetRequestedOrRequestNew(id), id)).ToArray();
                    SaveRequestedConnections();

                    var response = TryCreateRemoteConnections(newRequests, LicenseRequestTimeout);
                    if (response != null && response.Status == GetConnectionsResponse.ResponseStatus.Success)
                    {
                        //main service has obtained new connection from main license server
                        foreach (int moduleId in reallyNewRequests)
                            requestedConnections.ResetRequested(moduleId);
                        SaveRequestedConnections();
                    }

                    return response ?? CreateLocalConnections(newRequests);
                }
            }
        }

        /// <summary>
        /// The client Guid is the connection key. A local grant counts only when it maps to the
        /// same module; a cached remote grant is looked up by module and client. isOffline skips
        /// the main service. The remote call here passes no timeout, unlike GetSingularConnections.
        /// </summary>
        public GetConnectionsResponse GetPluralConnection(int moduleId, Guid clientId, bool isOffline = false)
        {
            using (licenseLock.GetUpgradeableReadLock())
            {
                int existingLocal;
                if (localObtainedConnections.TryGetValue(clientId, out existingLocal) && existingLocal == moduleId)
                {
                    Log.Debug(string.Format("Using existing local connection for module {0} and client {1}", moduleId, clientId));
                    return new GetConnectionsResponse(GetConnectionsResponse.ResponseStatus.Success);
                }

                var existingConnection = obtainedConnectionsFromMainService.TryGet(moduleId, clientId);
                if (existingConnection != null)
                {
                    Log.Debug(string.Format("Using existing connection for module {0} and client {1}", moduleId, clientId));
                    return new GetConnectionsResponse(GetConnectionsResponse.ResponseStatus.Success);
                }

                Log.Debug(string.Format("Acquiring new connection for module {0} and client {1}", moduleId, clientId));

                using (licenseLock.GetWriteLock())
                {
                    var requests = new[] { Tuples.Pair(clientId, moduleId) };
                    if(isOffline) return CreateLocalConnections(requests);

                    return TryCreateRemoteConnections(requests) ?? CreateLocalConnections(requests);
                }
            }
        }

        /// <summary>
        /// Returns null only when the call threw, which tells callers to fall back to
        /// CreateLocalConnections. A successful response adds one cached connection per request
        /// (module id, request Guid) and saves it with a new revision. Other statuses are returned
        /// without changing the cache.
        /// </summary>
        private GetConnectionsResponse TryCreateRemoteConnections(IReadOnlyCollection<Pair<Guid, int>> requests, TimeSpan? timeout = null)
        {
            try
            {
                var response = mainService.GetConnections(requests, timeout);
                Log.Debug(string.Format("Connection obtained from remote service: {0}", response));

                if (response.Status == GetConnectionsResponse.ResponseStatus.Success)
                {
                    //everything is ok, save obtained connection
                    obtainedConnectionsFromMainService.AddRange(requests.Select(x => new ObtainedConnection(x.Second, x.First)));
                    SaveObtainedConnection();
                    Log.Debug("Saved to local cache. New state: " + DumpConnections(GetObtainedConnections()));
                }

                return response;
            }
            catch (BrarovoException ex)
            {
                Log.Warn("Remote call failed (" + ex.Message + "). Try get from local.");
                return null;
            }
            catch(Exception ex)
            {
                // A WebException inside the error is logged as a warning; any other exception is
                // logged as an error.
                if(ex.InnerException is System.Net.WebException)
                    Log.Warn("Remote call failed (" + ex.Message + "). Try get from local.");
                else
                    Log.Error("Remote call failed. Try get from local.", ex);
                return null;
            }
        }

        /// <summary>
        /// Sums ConnectionsCount over entries whose From and To bounds include the check time; the
        /// bounds are inclusive and, unlike the expiry check, have no extra day. Example: entries
        /// of 5 (ended) and 3 (not started) sum to 0, and because some count is positive the result
        /// is Expired. A list with no positive counts gives (0, Success). Runs without the lock and
        /// reads the volatile license.
        /// </summary>
        public (int, GetConnectionsResponse.ResponseStatus) GetMaxAllowedConnections(int moduleId, DateTime checkOnDate)
        {
            var restriction = license.TryGetRestriction(moduleId, RestrictionId.ConnectionsAndExpirations);
            if (restriction == null) return (0, GetConnectionsResponse.ResponseStatus.Unlicensed);

            var connectionsAndExpirations = ((ConnectionsAndExpirations)restriction.Threshold).List;
            var connectionsCount = connectionsAndExpirations.Where(cae => (!cae.From.HasValue || cae.From <= checkOnDate) && (!cae.To.HasValue || cae.To >= checkOnDate)).Sum(cae => cae.ConnectionsCount);

            if (connectionsCount == 0 && connectionsAndExpirations.Any(cae => cae.ConnectionsCount > 0)) return (0, GetConnectionsResponse.ResponseStatus.Expired);
            return (connectionsCount, GetConnectionsResponse.ResponseStatus.Success);
        }

        public bool IsRegionalFeatureEnabled(int featureIndex, bool defaultValue)
        {
            // One read of the volatile field keeps the null check and the indexing on the same
            // list.
            var backup = regionalFeatures;
            if (backup == null) return defaultValue;
            // Indexes past the list, including every index when the list is empty, count as
            // disabled rather than as the default.
            if(featureIndex >= backup.Count) return false;
            return backup[featureIndex];
        }

        /// <summary>
        /// The threshold text is hex with the last bit standing for feature 0. Example: "0x0A"
        /// gives bits 0000 1010. Skipping the leading zeros leaves 1010, and reversing gives
        /// [false, true, false, true], so features 1 and 3 are on. A threshold of all zeros yields
        /// an empty list, not null.
        /// </summary>
        private static IReadOnlyList<bool> CalculateRegionalFeatures(License license)
        {
            if(license == null)
                throw new ArgumentNullException("license");

            var restriction = license.TryGetRestriction(21009110, RestrictionId.RegionalFeatures);
            if(restriction?.Threshold == null) return null;

            var reversedHex = restriction.Threshold.ToString();
            if(reversedHex.StartsWith("0x")) reversedHex = reversedHex.Substring(2);
            var reversedBits = GetReversedRegionalFeatureBits(reversedHex);
            var bits = reversedBits.SkipWhile(bit => !bit).Reverse();
            return bits.ToList();
        }

        /// <summary>
        /// Yields four bits per hex digit, most significant first, so the whole string reads as one
        /// bit sequence from left to right.
        /// </summary>
        private static IEnumerable<bool> GetReversedRegionalFeatureBits(string hexOfReversedBits)
        {
            foreach (char c in hexOfReversedBits)
            {
                var halfByte = byte.Parse(c.ToString(CultureInfo.InvariantCulture), NumberStyles.HexNumber);
                for (int j = 3; j >= 0; j--)
                {
                    yield return (halfByte & (1 << j)) != 0;
                }
            }
        }

        /// <summary>
        /// Checks in a fixed order and stops at the first failing module: module not licensed, then
        /// expired, then per distinct module the allowed count against the GetConnectionsCount
        /// value in the restriction state (0 when absent). Only when every check passes are the
        /// request Guids recorded as local connections.
        /// </summary>
        private GetConnectionsResponse CreateLocalConnections(IReadOnlyCollection<Pair<Guid, int>> requests)
        {
            // Returns the first requested module id that matches the filter, or null. The cast to
            // int? lets "none" be told apart from module id 0.
            int? DuringLicenseCheck(Func<int, bool> filter)
            {
                return requests
                    .Select(p => p.Second)
                    .Where(filter)
                    .Cast<int?>()
                    .FirstOrDefault();
            }

            // One timestamp is used for every module's count check in this call.
            var checkTime = DateTime.Now;

            {
                var unlicensed = DuringLicenseCheck(moduleId => !license.IsModulePresent(moduleId));
                if (unlicensed.HasValue)
                {
                    Log.Warn("Can't get connection. Module not licensed: " + unlicensed);
                    return new GetConnectionsResponse(GetConnectionsResponse.ResponseStatus.Unlicensed, unlicensed.Value);
                }
            }
            {
                // GetModuleExpireDate can record and save a first-time expiry here, taking the
                // write lock recursively when it is already held.
                var expired = DuringLicenseCheck(moduleId => GetModuleExpireDate(moduleId) == null);
                if (expired.HasValue)
                {
                    Log.Warn("Can't get connection. Module expired: " + expired);
                    return new GetConnectionsResponse(GetConnectionsResponse.ResponseStatus.Expired, expired.Value);
                }
            }

            foreach (var moduleId in requests.Select(p => p.Second).Distinct())
            {
                var (allowed, state) = GetMaxAllowedConnections(moduleId, checkTime);
                if(state != GetConnectionsResponse.ResponseStatus.Success)
                {
                    Log.Warn(string.Format("Can't get connection for module '{0}': {1}", moduleId, state));
                    return new GetConnectionsResponse(state, moduleId);
                }

                // Compares the stored count with the limit, without adding the connections being
                // requested now.
                int obtainedCount = restrictionsState.GetStateSafe(moduleId, RestrictionId.GetConnectionsCount, 0);
                if (obtainedCount >= allowed)
                {
                    Log.Warn(string.Format("Can't get connection for module '{0}'. Connection limit ({1}) is exceeded.", moduleId, allowed));
                    return new GetConnectionsResponse(GetConnectionsResponse.ResponseStatus.Exceeded, moduleId);
                }
            }

            foreach (var request in requests)
                localObtainedConnections[request.First] = request.Second;

            return new GetConnectionsResponse(GetConnectionsResponse.ResponseStatus.Success);
        }

        /// <summary>
        /// Ids without a cached remote connection are ignored, and if none match, nothing is sent.
        /// The server release runs first, so if it throws, the local cache keeps the connections
        /// and the exception goes to the caller.
        /// </summary>
        private void ReleaseRemoteConnections(params Guid[] connectionIds)
        {
            if (connectionIds == null) throw new ArgumentNullException("connectionIds");
            if (connectionIds.Length == 0) throw new ArgumentException("Connection ids is empty.", "connectionIds");

            Log.Debug("Try release connections " + string.Join(", ", connectionIds.Select(c => c.ToString())));
            var foundConnections =
                connectionIds
                .Select(obtainedConnectionsFromMainService.TryGet)
                .Where(obtainedConnection => obtainedConnection != null)
                .ToList();
            if (foundConnections.Count == 0) return;
            Log.Debug("Existing connections: " + DumpConnections(foundConnections));

            Log.Debug("Release remote..");
            //first release connection from server
            mainService.ReleaseConnections(LicenseRequestTimeout, foundConnections.Select(c => c.ConnectionId).ToArray());

            Log.Debug("Remove from local cache..");
            //and then delete record in local cache if server is successfully released
            obtainedConnectionsFromMainService.RemoveRange(foundConnections);
            SaveObtainedConnection();

            Log.Debug("New obtained connections state: " + DumpConnections(GetObtainedConnections()));
        }

        /// <summary>
        /// A local connection is dropped without contacting the server. Otherwise the release is
        /// remote, and an unknown id still returns true because ReleaseRemoteConnections returns
        /// quietly. False means the server call threw.
        /// </summary>
        public bool TryReleaseConnection(Guid connectionId)
        {
            using (licenseLock.GetWriteLock())
            {
                if (localObtainedConnections.ContainsKey(connectionId))
                {
                    localObtainedConnections.Remove(connectionId);
                    Log.Debug(string.Format("Released local connection {0}", connectionId));
                    return true;
                }

                try
                {
                    ReleaseRemoteConnections(connectionId);
                    return true;
                }
                catch (BrarovoException ex)
                {
                    Log.Warn("Can not release connections. " + ex.Message);
                    return false;
                }
                catch(Exception ex)
                {
                    if(ex.InnerException is System.Net.WebException)
                        Log.Warn("Can not release connections. " + ex.InnerException.Message);
                    else
                        Log.Error("Can not release connections.", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Local connections are matched by module id, so every local connection of a listed module
        /// is removed, whatever its client. Only the remaining modules are looked up in the remote
        /// cache; modules with no remote connection are skipped, and true is returned when nothing
        /// remains.
        /// </summary>
        public bool TryReleaseConnections(params int[] moduleIds)
        {
            if (moduleIds == null) throw new ArgumentNullException("moduleIds");
            if (moduleIds.Length == 0) throw new ArgumentException("Module ids sequence is empty.", "moduleIds");

            using (licenseLock.GetWriteLock())
            {
                var localConnections =
                    (from id in moduleIds
                     join pair in localObtainedConnections on id equals pair.Value
                     select pair).ToList();
                if (localConnections.Count > 0)
                {
                    foreach (var pair in localConnections)
                        localObtainedConnections.Remove(pair.Key);

                    // Except also drops duplicates from the remaining module ids.
                    moduleIds = moduleIds.Except(localConnections.Select(pair => pair.Value)).ToArray();
                    Log.Debug("Release local connections " + string.Join(", ", localConnections.Select(x => x.ToString())));
                    if (moduleIds.Length == 0)
                        return true;
                }

                try
                {
                    var remoteConnectionIds =
                        moduleIds.Select(obtainedConnectionsFromMainService.TryGet)
                        .Where(obtainedConnection => obtainedConnection != null)
                        .Select(obtainedConnection => obtainedConnection.ConnectionId)
                        .ToArray();

                    if (remoteConnectionIds.Length == 0)
                        return true;

                    ReleaseRemoteConnections(remoteConnectionIds);
                    return true;
                }
                catch (BrarovoException ex)
                {
                    Log.WarnFormat("Can not release connections. {0}", ex.Message);
                    return false;
                }
                catch(Exception ex)
                {
                    if(ex.InnerException is System.Net.WebException)
                        Log.WarnFormat("Can not release connections. {0}", ex.InnerException.Message);
                    else
                        Log.Error("Can not release connections.", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Local connections are cleared before the remote release is attempted, so they are gone
        /// even when the server call fails; such failures are logged and not reported to the
        /// caller.
        /// </summary>
        public void TryReleaseObtainedConnections()
        {
            using (licenseLock.GetWriteLock())
            {
                localObtainedConnections.Clear();

                try
                {
                    var obtainedConnections = obtainedConnectionsFromMainService.GetConnections().ToArray();
                    if(obtainedConnections.Length == 0)
                        return;
                    
                    ReleaseRemoteConnections(obtainedConnections.Select(info => info.ConnectionId).ToArray());
                }
                catch (BrarovoException ex)
                {
                    Log.WarnFormat("Can not release connections. {0}", ex.Message);
                }
                catch (Exception ex)
                {
                    if (ex.InnerException is System.Net.WebException)
                        Log.WarnFormat("Can not release connections. {0}", ex.InnerException.Message);
                    else
                        Log.Error("Can not release connections.", ex);
                }
            }
        }

        /// <summary>
        /// Removes connections from this client's records only; unlike the release methods it never
        /// calls the main service. Remote entries are matched by module and connection id, and the
        /// cache is saved only when at least one matched.
        /// </summary>
        public void DeleteObtainedConnections(ConnectionInfo[] connections)
        {
            if (connections == null) throw new ArgumentNullException("connections");
            if (connections.Length == 0) throw new ArgumentException("Connection ids is empty.", "connections");

            using (licenseLock.GetWriteLock())
            {
                foreach (var localConnection in from connection in connections where connection.IsLocal select connection)
                    localObtainedConnections.Remove(localConnection.ConnectionId);

                var connectionsToDeleteFound =
                    from connection in connections where !connection.IsLocal
                    select obtainedConnectionsFromMainService.TryGet(connection.ModuleId, connection.ConnectionId) into existingConnection
                    where existingConnection != null select existingConnection;
                var existingConnectionsList = connectionsToDeleteFound.ToList();
                if (existingConnectionsList.Count == 0)
                    return;

                Log.Debug("Remove from local cache..");
                obtainedConnectionsFromMainService.RemoveRange(existingConnectionsList);
                SaveObtainedConnection();
            }
        }

        /// <summary>
        /// Local entries overwrite any earlier mapping for the same connection id. Remote entries
        /// already in the cache are skipped, and nothing is saved when all were present, so the
        /// revision grows only on real additions.
        /// </summary>
        public void AddObtainedConnections(ConnectionInfo[] connections)
        {
            if (connections == null) throw new ArgumentNullException("connections");
            if (connections.Length == 0) throw new ArgumentException("Connection ids is empty.", "connections");

            using (licenseLock.GetWriteLock())
            {
                foreach (var localConnection in from connection in connections where connection.IsLocal select connection)
                    localObtainedConnections[localConnection.ConnectionId] = localConnection.ModuleId;

                var connectionsToAddFound =
                    from connection in connections where !connection.IsLocal where obtainedConnectionsFromMainService.TryGet(connection.ModuleId, connection.ConnectionId) == null 
                    select new ObtainedConnection(connection.ModuleId, connection.ConnectionId);
                var existingConnectionsList = connectionsToAddFound.ToList();
                if (existingConnectionsList.Count == 0)
                    return;

                obtainedConnectionsFromMainService.AddRange(existingConnectionsList);
                SaveObtainedConnection();
            }
        }

        /// <summary>
        /// Any exception from the main service, including a missing service, is logged and reported
        /// as an invalid connection.
        /// </summary>
        public bool IsValidConnectionIdForModule(int moduleId, Guid connectionId)
        {
            var isConnectionValid = false;
            try
            {
                Log.Debug(string.Format("Trying to check connection on main service. ConnectionId={0} ModuleId={1}", connectionId, moduleId));
                isConnectionValid = mainService.IsValidConnectionIdForModule(moduleId, connectionId);
            }
            catch (Exception ex)
            {
                Log.Error("Check failed.", ex);
            }

            Log.Debug("Connection is " + (isConnectionValid ? "VALID" : "INVALID"));
            return isConnectionValid;
        }

        /// <summary>
        /// Lists remote connections first and then local ones, with IsLocal telling them apart;
        /// local connections carry the client or connection Guid as their id.
        /// </summary>
        public ConnectionInfo[] GetObtainedConnections()
        {
            using (licenseLock.GetReadLock())
            {
                return obtainedConnectionsFromMainService.GetConnections()
                    .Select(obtainedConnection => new ConnectionInfo(obtainedConnection.ModuleId, obtainedConnection.ConnectionId, false))
                    .Concat(localObtainedConnections.Select(x => new ConnectionInfo(x.Value, x.Key, true)))
                    .ToArray();
            }
        }

        /// <summary>
        /// The revision is raised before every save, so each stored snapshot of obtained
        /// connections has a higher revision than the previous one.
        /// </summary>
        private void SaveObtainedConnection()
        {
            obtainedConnectionsFromMainService.IncrementRevision();
            informationAccessor.Save(obtainedConnectionsFromMainService);
            Log.DebugFormat("Saved obtained connections: {0}", obtainedConnectionsFromMainService);
        }

        private void SaveRequestedConnections()
        {
            informationAccessor.Save(requestedConnections);
        }

        private static string DumpConnections(IReadOnlyList<ObtainedConnection> connections)
        {
            return connections.Join("; ", c => string.Format("({0}, {1})", c.ModuleId, c.ConnectionId));
        }

        private static string DumpConnections(IReadOnlyList<ConnectionInfo> connections)
        {
            return connections.Join("; ", c => string.Format("({0}, {1}{2})", c.ModuleId, c.ConnectionId, c.IsLocal ? " local" : String.Empty));
        }
        
        /// <summary>
        /// The callback runs only when the feature list actually changed: from none to some, from
        /// some to none, or to a different sequence. An equal list, or null both before and after,
        /// does nothing.
        /// </summary>
        private void DumpRegionalFeatures(  IReadOnlyList<bool> oldRegionalFeatures,
                                            IReadOnlyList<bool> newRegionalFeatures)
        {
            if(dumpRegionalFeatures == null) return;
            if(oldRegionalFeatures == null && newRegionalFeatures == null) return;
            if(oldRegionalFeatures != null && 
               newRegionalFeatures != null &&
               oldRegionalFeatures.SequenceEqual(newRegionalFeatures)) 
                return;
            dumpRegionalFeatures(this);
        }
    }
}
