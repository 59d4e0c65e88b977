/*
 * Stands in for the server's "deliveryCourierLocations" service (client: 008's DeliveryCourierLocationService).
 * The setting courierDemoMode (Seed.txt) says whether the couriers run in demo mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("deliveryCourierLocations")]
    public class DeliveryCourierLocationsService
    {
        private readonly EntityStore store;

        public DeliveryCourierLocationsService(EntityStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// In demo mode every courier (a user with known locations) is a demo courier; else there are none.
        /// </summary>
        public DeliveryCourierDemoInfo GetCouriersDemoInfo()
        {
            var demoMode = store.Setting("courierDemoMode") == "true";
            var info = new DeliveryCourierDemoInfo(demoMode);
            info.Couriers = demoMode ? store.All<DeliveryCourierLocation>().Select(l => l.Courier).Distinct().ToList() : new List<User>();
            return info;
        }

        /// <summary>
        /// One package per courier on the way with an order: the orders, and the locations of the day of the
        /// courier's last location. A courier whose name the dictionary maps to false is left out.
        /// </summary>
        public List<DeliveryCourierLocationsPackage> LoadAllOnlineCourierLocations(Dictionary<string, bool> courier)
        {
            var packages = new List<DeliveryCourierLocationsPackage>();
            foreach (var orders in store.All<DeliveryOrder>().Where(o => o.DeliveryStatus == DeliveryStatus.ON_WAY && o.Courier != null).GroupBy(o => o.Courier))
            {
                bool shown;
                if (courier != null && courier.TryGetValue(orders.Key.Name, out shown) && !shown)
                {
                    continue;
                }
                var locations = LocationsOf(orders.Key).ToList();
                var day = locations.Select(l => l.Time.Date).LastOrDefault();
                locations = locations.Where(l => l.Time.Date == day).ToList();
                var package = new DeliveryCourierLocationsPackage(orders.Key, locations.Select(l => (DateTime?)l.Time).FirstOrDefault());
                package.Orders = orders.ToList();
                package.Locations = locations;
                packages.Add(package);
            }
            return packages;
        }

        /// <summary>
        /// The courier's locations of the day that starts at date; with no date, of the 24 hours before the call.
        /// </summary>
        public List<DeliveryCourierLocation> LoadCourierLocationsDaily(User courier, DateTime? date)
        {
            var from = date ?? DateTime.Now.AddDays(-1);
            var to = from.AddDays(1);
            return LocationsOf(courier).Where(l => l.Time >= from && l.Time < to).ToList();
        }

        private IEnumerable<DeliveryCourierLocation> LocationsOf(User courier)
        {
            return store.All<DeliveryCourierLocation>().Where(l => l.Courier.Equals(courier)).OrderBy(l => l.Time);
        }
    }
}
