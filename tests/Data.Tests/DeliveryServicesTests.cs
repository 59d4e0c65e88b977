using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Xunit;

namespace Data.Tests
{
    /// <summary>
    /// The jobs of 008's service clients, through DeliveryServiceClientFactory, the transport and the server stand-in.
    /// </summary>
    public class DeliveryServicesTests
    {
        private static readonly DateTime Day = new DateTime(2024, 5, 14);

        private static DeliveryOrdersBrdDataLoadingRequest Request(DateTime? from, DateTime? to, int? terminalsRevision = null)
        {
            return new DeliveryOrdersBrdDataLoadingRequest(null, 5, null, 7, from == null ? null : new DeliveryOrdersLoadingRequest(from, to, 0), terminalsRevision, null, null);
        }

        private static DeliveryOrder Load(Guid id)
        {
            return DeliveryServiceClientFactory.DeliveryOrdersService.LoadDeliveryOrder(Request(null, null), id).CallSync()
                .DeliveryOrdersLoadingResponse.DeliveryOrders.Single();
        }

        private static string Numbers(IEnumerable<AbstractDeliveryOrder> orders)
        {
            return string.Join(",", orders.Select(o => o.DeliveryNumber).OrderBy(n => n));
        }

        [Fact]
        public void LoadsOrdersByRangeIdPhoneSplitAndCountsActiveByTerminal()
        {
            using (new ServerRun())
            {
                var service = DeliveryServiceClientFactory.DeliveryOrdersService;
                var all = DeliveryServiceClientFactory.DeliveryOrdersLoadingService.GetAllDeliveryOrdersBrdData(Request(Day, Day.AddDays(1))).CallSync();
                Assert.Equal("D-1,D-2,D-2/1,D-5", Numbers(all.DeliveryOrdersLoadingResponse.DeliveryOrders));
                Assert.Equal(5L, all.CustomersLocalRevision);
                Assert.Equal(2, all.DeliveryTerminals.Count);
                var d2 = all.DeliveryOrdersLoadingResponse.DeliveryOrders.Single(o => o.DeliveryNumber == "D-2");
                Assert.Same(d2, d2.Items[0].DeliveryOrder);
                Assert.Null(service.LoadDeliveryOrder(Request(null, null, 1), ServerRun.Id(5, 3)).CallSync().DeliveryTerminals);
                Assert.Equal("D-3", Load(ServerRun.Id(5, 3)).DeliveryNumber);
                Assert.Equal("D-3,D-5", Numbers(service.LoadDeliveryOrdersByPhone(Request(null, null), "+70000000002").CallSync().DeliveryOrdersLoadingResponse.DeliveryOrders));
                Assert.Equal("D-2,D-2/1", Numbers(service.LoadSplitDeliveryOrders(d2).CallSync()));
                var counts = service.GetActiveDeliveriesCountByTerminals(all.DeliveryTerminals, Day, Day.AddDays(1)).CallSync();
                Assert.Equal(3, counts[all.DeliveryTerminals.Single(t => t.Name == "Kitchen Centre")]);
                Assert.Equal(1, counts[all.DeliveryTerminals.Single(t => t.Name == "Kitchen North")]);
            }
        }

        [Fact]
        public void SavesCancelsClosesAssignsAndMovesOrders()
        {
            using (var run = new ServerRun())
            {
                var service = DeliveryServiceClientFactory.DeliveryOrdersService;
                var d1 = Load(ServerRun.Id(5, 1));
                d1.DeliveryStatus = DeliveryStatus.WAITING;
                Assert.False(service.SaveDeliveryOrder(d1).CallSync().HasConflict);
                Assert.Equal(DeliveryStatus.WAITING, Load(d1.Id).DeliveryStatus);
                var closed = service.SaveDeliveryOrder(Load(ServerRun.Id(5, 3))).CallSync();
                Assert.True(closed.HasConflict);
                Assert.Contains("CLOSED", closed.ConflictMessage);

                Assert.False(service.CancelDeliveryOrder(Load(ServerRun.Id(5, 5)), null).Result.HasConflict);
                Assert.Equal(DeliveryStatus.CANCELLED, Load(ServerRun.Id(5, 5)).DeliveryStatus);
                Assert.True(service.CancelDeliveryOrder(Load(ServerRun.Id(5, 5))).CallSync().HasConflict);
                service.ForceCloseDeliveries(new List<DeliveryOrder> { Load(ServerRun.Id(5, 2)) }).CallSync();
                Assert.Equal(DeliveryStatus.CLOSED, Load(ServerRun.Id(5, 2)).DeliveryStatus);

                var oleg = run.Store.Get<User>(ServerRun.Id(1, 2));
                Assert.Equal("Oleg Sidorov", service.AssignOperator(oleg, d1.Id).CallSync().Courier.Name);
                Assert.Null(service.AssignOperator(null, d1.Id).CallSync().Courier);

                var north = run.Store.Get<DeliveryTerminal>(ServerRun.Id(4, 2));
                var moved = new DeliveryOrder(Guid.NewGuid(), d1.Customer, DeliveryStatus.NEW, d1.PhoneNumber, d1.OrderSum, null, d1.DeliveryDate, null, d1.DeliveryNumber, null, DateTime.Now, false, north);
                d1.DeliveryStatus = DeliveryStatus.CANCELLED;
                Assert.False(service.MoveDeliveryOrderToNewTerminal(new ByValue<DeliveryOrder>(moved), new ByValue<DeliveryOrder>(d1), new Dictionary<Guid, Guid> { { d1.Id, moved.Id } }).CallSync().HasConflict);
                Assert.Equal("Kitchen North", Load(moved.Id).DeliveryTerminal.Name);
                Assert.Equal(DeliveryStatus.CANCELLED, Load(d1.Id).DeliveryStatus);
                Assert.Equal(2, DeliveryServiceClientFactory.DeliveryOrdersDraftService.LoadDeliveryOrderDraft(moved.Id).CallSync().Count);
            }
        }

        [Fact]
        public void LoadsAndDeletesDrafts()
        {
            using (new ServerRun())
            {
                var drafts = DeliveryServiceClientFactory.DeliveryOrdersDraftService;
                Assert.Equal(new[] { 350m, 700m }, drafts.LoadDeliveryOrderDraft(ServerRun.Id(5, 1)).CallSync().Select(d => d.OrderSum).OrderBy(s => s));
                Assert.Equal(3, drafts.LoadDeliveryOrdersDraft(new List<Guid> { ServerRun.Id(5, 1), ServerRun.Id(5, 5) }).CallSync().Count);
                Assert.Equal(new[] { ServerRun.Id(7, 3) }, drafts.DeleteDeliveryOrderDrafts(ServerRun.Id(5, 5)).CallSync());
                Assert.Empty(drafts.LoadDeliveryOrderDraft(ServerRun.Id(5, 5)).CallSync());
            }
        }

        [Fact]
        public void LoadsCourierLocations()
        {
            using (var run = new ServerRun())
            {
                var service = DeliveryServiceClientFactory.DeliveryCourierLocationService;
                var demo = service.GetCouriersDemoInfo().CallSync();
                Assert.True(demo.DemoModeIsEnabled);
                Assert.Equal(2, demo.Couriers.Count);
                var package = service.LoadAllOnlineCourierLocations(new Dictionary<string, bool>()).CallSync().Single();
                Assert.Equal("Ivan Petrov", package.Courier.Name);
                Assert.Equal("D-2,D-2/1", Numbers(package.Orders));
                Assert.Equal(3, package.Locations.Count);
                Assert.Equal(Day.AddHours(13.5), package.StartTime);
                Assert.Empty(service.LoadAllOnlineCourierLocations(new Dictionary<string, bool> { { "Ivan Petrov", false } }).CallSync());
                var daily = service.LoadCourierLocationsDaily(run.Store.Get<User>(ServerRun.Id(1, 1)), Day.AddDays(-1)).CallSync();
                Assert.Equal(55.7512, daily.Single().Latitude);
            }
        }

        [Fact]
        public void ReportsOrderEvents()
        {
            using (var run = new ServerRun())
            {
                var events = DeliveryServiceClientFactory.DeliveryOrderEventsService;
                events.FireDeliveryOrderViewed(Load(ServerRun.Id(5, 1))).CallSync();
                var done = new ManualResetEvent(false);
                events.FireDeliveryOrdersExcelExported((error, exception) => done.Set(), null);
                Assert.True(done.WaitOne(10000));
                Assert.Equal(new[] { "Delivery order D-1 viewed", "Delivery orders exported to Excel" }, run.Store.Events);
            }
        }

        [Fact]
        public void LoadsCustomerOrdersHistoryWithPreferredDishes()
        {
            using (new ServerRun())
            {
                var history = DeliveryServiceClientFactory.CustomerOrdersHistoryService.LoadCustomerOrdersHistory(ServerRun.Id(3, 1)).CallSync();
                Assert.Equal(new[] { "D-2/1", "D-2", "D-1" }, history.DeliveryOrders.Select(o => o.DeliveryNumber));
                var pizza = history.CustomerPreferredDishes.First();
                Assert.Equal("Pizza Margherita", pizza.PreferredDishesItem.Product.Name);
                Assert.Equal(2, pizza.PreferredDishesItemValues.Count);
                Assert.Equal(3m, pizza.PreferredDishesItemValues.TotalAmount);
                Assert.Equal(1050m, pizza.PreferredDishesItemValues.TotalSum);
                Assert.Equal(3, history.CustomerPreferredDishes.Count);
            }
        }
    }
}
