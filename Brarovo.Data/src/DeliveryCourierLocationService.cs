using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brarovo.Framework.Common.XmlSerialization.DeserializationContexts;

namespace Brarovo.Data {
    internal class DeliveryCourierLocationService : IDeliveryCourierLocationService {
        private readonly RemoteMethodCaller getCouriersDemoInfoCaller;

        private readonly RemoteMethodCaller loadAllOnlineCourierLocationsCaller;

        private readonly RemoteMethodCaller loadCourierLocationsDailyCaller;

        internal DeliveryCourierLocationService() {
            getCouriersDemoInfoCaller = new RemoteMethodCaller("deliveryCourierLocations", "getCouriersDemoInfo");
            loadAllOnlineCourierLocationsCaller = new RemoteMethodCaller("deliveryCourierLocations", "loadAllOnlineCourierLocations");
            loadAllOnlineCourierLocationsCaller.AddArg("courier", typeof(Dictionary<string, bool>));
            loadCourierLocationsDailyCaller = new RemoteMethodCaller("deliveryCourierLocations", "loadCourierLocationsDaily");
            loadCourierLocationsDailyCaller.AddArg("courier", typeof(User));
            loadCourierLocationsDailyCaller.AddArg("date", typeof(Nullable<DateTime>));
        }

        /// <summary>
        /// Returns info about demo couriers.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public IServiceMethodCall<DeliveryCourierDemoInfo> GetCouriersDemoInfo() {
            return getCouriersDemoInfoCaller.CreateCall<DeliveryCourierDemoInfo>(new object[]{});
        }

        /// <summary>
        /// Returns all online couriers locations
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public IServiceMethodCall<List<DeliveryCourierLocationsPackage>> LoadAllOnlineCourierLocations(Dictionary<string, bool> courier) {
            return loadAllOnlineCourierLocationsCaller.CreateCall<List<DeliveryCourierLocationsPackage>>(new object[]{courier});
        }

        /// <summary>
        /// Returns courier locations daily
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public IServiceMethodCall<List<DeliveryCourierLocation>> LoadCourierLocationsDaily(User courier, Nullable<DateTime> date) {
            return loadCourierLocationsDailyCaller.CreateCall<List<DeliveryCourierLocation>>(new object[]{courier, date});
        }

        /// <summary>
        /// Returns info about demo couriers.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public void GetCouriersDemoInfo(AsyncErrorHandler errorHandler, Action<DeliveryCourierDemoInfo> resultHandler) {
            getCouriersDemoInfoCaller.CallAsync<DeliveryCourierDemoInfo>(new object[]{}, resultHandler, errorHandler, null);
        }

        /// <summary>
        /// Returns all online couriers locations
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public void LoadAllOnlineCourierLocations(Dictionary<string, bool> courier, AsyncErrorHandler errorHandler, Action<List<DeliveryCourierLocationsPackage>> resultHandler) {
            loadAllOnlineCourierLocationsCaller.CallAsync<List<DeliveryCourierLocationsPackage>>(new object[]{courier}, resultHandler, errorHandler, null);
        }

        /// <summary>
        /// Returns courier locations daily
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public void LoadCourierLocationsDaily(User courier, Nullable<DateTime> date, AsyncErrorHandler errorHandler, Action<List<DeliveryCourierLocation>> resultHandler) {
            loadCourierLocationsDailyCaller.CallAsync<List<DeliveryCourierLocation>>(new object[]{courier, date}, resultHandler, errorHandler, null);
        }

        /// <summary>
        /// Returns info about demo couriers.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public Task<DeliveryCourierDemoInfo> GetCouriersDemoInfo(object asyncState, Nullable<TimeSpan> requestTimeout = null) {
            return getCouriersDemoInfoCaller.Call<DeliveryCourierDemoInfo>(new object[]{}, asyncState, requestTimeout);
        }

        /// <summary>
        /// Returns all online couriers locations
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public Task<List<DeliveryCourierLocationsPackage>> LoadAllOnlineCourierLocations(Dictionary<string, bool> courier, object asyncState, Nullable<TimeSpan> requestTimeout = null) {
            return loadAllOnlineCourierLocationsCaller.Call<List<DeliveryCourierLocationsPackage>>(new object[]{courier}, asyncState, requestTimeout);
        }

        /// <summary>
        /// Returns courier locations daily
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public Task<List<DeliveryCourierLocation>> LoadCourierLocationsDaily(User courier, Nullable<DateTime> date, object asyncState, Nullable<TimeSpan> requestTimeout = null) {
            return loadCourierLocationsDailyCaller.Call<List<DeliveryCourierLocation>>(new object[]{courier, date}, asyncState, requestTimeout);
        }
    }
}
