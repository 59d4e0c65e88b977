/*
 * Calls each service of 008 (Brarovo.Data's delivery service clients) as a caller of them would, against the
 * server that BrarovoServerAddress in App.config names (the stand-in: stubs/BrarovoServer, started first).
 * It changes the server's data, so a second run against the same server gives other answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace DeliveryServices
{
    internal static class Program
    {
        private static readonly Guid AnnaId = new Guid("00000000-0000-0000-0003-000000000001");

        private static void Main()
        {
            DeliveryServiceClientFactory.Register();
            DeliveryEntitiesRegistry.RegisterClasses();

            // 1. Load delivery orders.
            var loading = DeliveryServiceClientFactory.DeliveryOrdersLoadingService;
            var orders = DeliveryServiceClientFactory.DeliveryOrdersService;
            var day = new DateTime(2024, 5, 14);
            var all = loading.GetAllDeliveryOrdersBrdData(Request(day, day.AddDays(1))).CallSync();
            Print("Orders of " + day.ToShortDateString(), all.DeliveryOrdersLoadingResponse.DeliveryOrders);
            Console.WriteLine("Terminals: " + string.Join(", ", all.DeliveryTerminals.Select(t => t.Name))
                + "; stop list items: " + all.DeliveryStopListItems.Count);
            var d1 = Order(all, "D-1");
            Print("Order D-3 by id", orders.LoadDeliveryOrder(Request(null, null), new Guid("00000000-0000-0000-0005-000000000003")).CallSync().DeliveryOrdersLoadingResponse.DeliveryOrders);
            Print("Orders of phone +70000000002", orders.LoadDeliveryOrdersByPhone(Request(null, null), "+70000000002").CallSync().DeliveryOrdersLoadingResponse.DeliveryOrders);
            Print("Split orders of D-2/1", orders.LoadSplitDeliveryOrders(Order(all, "D-2/1")).CallSync());
            foreach (var count in orders.GetActiveDeliveriesCountByTerminals(all.DeliveryTerminals, null, null).CallSync())
            {
                Console.WriteLine("Active orders of " + count.Key.Name + ": " + count.Value);
            }

            // 2. Save, cancel, force-close, assign a courier, move to another terminal.
            d1.DeliveryStatus = DeliveryStatus.WAITING;
            PrintSave("Save D-1 as WAITING", orders.SaveDeliveryOrder(d1).CallSync());
            PrintSave("Save D-3 (closed)", orders.LoadDeliveryOrder(Request(null, null), new Guid("00000000-0000-0000-0005-000000000003")).CallSync()
                .DeliveryOrdersLoadingResponse.DeliveryOrders.Select(o => orders.SaveDeliveryOrder(o).CallSync()).Single());
            var couriers = DeliveryServiceClientFactory.DeliveryCourierLocationService.GetCouriersDemoInfo().CallSync().Couriers;
            var assigned = orders.AssignOperator(couriers.Last(), d1.Id).CallSync();
            Console.WriteLine("D-1 courier: " + assigned.Courier.Name);
            var done = new ManualResetEvent(false);
            orders.CancelDeliveryOrder(Order(all, "D-5"), Handler("Cancel D-5", done), result => PrintSave("Cancel D-5", result));
            done.WaitOne();
            orders.ForceCloseDeliveries(new List<DeliveryOrder> { Order(all, "D-2") }, "close", null).Wait();
            Console.WriteLine("D-2 force-closed");
            var north = all.DeliveryTerminals.Single(t => t.Name == "Kitchen North");
            var moved = new DeliveryOrder(Guid.NewGuid(), d1.Customer, d1.DeliveryStatus, d1.PhoneNumber, d1.OrderSum, null, d1.DeliveryDate, null, d1.DeliveryNumber, null, DateTime.Now, false, north);
            d1.DeliveryStatus = DeliveryStatus.CANCELLED;
            PrintSave("Move D-1 to " + north.Name, orders.MoveDeliveryOrderToNewTerminal(new ByValue<DeliveryOrder>(moved), new ByValue<DeliveryOrder>(d1), new Dictionary<Guid, Guid> { { d1.Id, moved.Id } }).CallSync());
            foreach (var count in orders.GetActiveDeliveriesCountByTerminals(all.DeliveryTerminals, null, null).CallSync())
            {
                Console.WriteLine("Active orders of " + count.Key.Name + ": " + count.Value);
            }

            // 3. Drafts.
            var drafts = DeliveryServiceClientFactory.DeliveryOrdersDraftService;
            Console.WriteLine("Drafts of the moved D-1: " + string.Join(", ", drafts.LoadDeliveryOrderDraft(moved.Id).CallSync().Select(d => d.OrderSum)));
            Console.WriteLine("Drafts of the moved D-1 and of D-5: " + drafts.LoadDeliveryOrdersDraft(new List<Guid> { moved.Id, Order(all, "D-5").Id }).CallSync().Count);
            Console.WriteLine("Deleted drafts of D-5: " + string.Join(", ", drafts.DeleteDeliveryOrderDrafts(Order(all, "D-5").Id).CallSync()));

            // 4. Courier locations.
            var locations = DeliveryServiceClientFactory.DeliveryCourierLocationService;
            var demo = locations.GetCouriersDemoInfo("demo").Result;
            Console.WriteLine("Demo mode: " + demo.DemoModeIsEnabled + "; couriers: " + string.Join(", ", demo.Couriers.Select(c => c.Name)));
            foreach (var package in locations.LoadAllOnlineCourierLocations(new Dictionary<string, bool>()).CallSync())
            {
                Console.WriteLine("Online: " + package.Courier.Name + " since " + package.StartTime + ", orders " + string.Join(", ", package.Orders.Select(o => o.DeliveryNumber)) + ", " + package.Locations.Count + " locations");
            }
            foreach (var location in locations.LoadCourierLocationsDaily(couriers.First(), day).CallSync())
            {
                Console.WriteLine(couriers.First().Name + " at " + location.Time.ToShortTimeString() + ": " + location.Latitude + ", " + location.Longitude);
            }

            // 5. Order events.
            var events = DeliveryServiceClientFactory.DeliveryOrderEventsService;
            events.FireDeliveryOrderViewed(moved).CallSync();
            events.FireDeliveryOrdersExcelExported().CallSync();
            Console.WriteLine("Reported: order viewed, orders exported");

            // 6. A customer's orders history.
            var history = DeliveryServiceClientFactory.CustomerOrdersHistoryService.LoadCustomerOrdersHistory(AnnaId).CallSync();
            Print("History of Anna", history.DeliveryOrders);
            foreach (var dish in history.CustomerPreferredDishes)
            {
                Console.WriteLine("Preferred: " + dish.PreferredDishesItem.Product.Name + " x" + dish.PreferredDishesItemValues.Count + ", amount " + dish.PreferredDishesItemValues.TotalAmount + ", sum " + dish.PreferredDishesItemValues.TotalSum);
            }

            // 7. The stop list service.
            Console.WriteLine("Stop list service: " + (DeliveryServiceClientFactory.DeliveryStopListService == DeliveryServiceClientFactory.DeliveryStopListService ? "one instance" : "several instances"));

            // A fault of the server reaches the error handler.
            done.Reset();
            orders.AssignOperator(couriers.First(), Guid.NewGuid(), Handler("Assign a courier to an unknown order", done), order => { });
            done.WaitOne();
        }

        private static DeliveryOrdersBrdDataLoadingRequest Request(DateTime? from, DateTime? to)
        {
            return new DeliveryOrdersBrdDataLoadingRequest(null, 5, null, 7, from == null ? null : new DeliveryOrdersLoadingRequest(from, to, 0), null, null, null);
        }

        private static DeliveryOrder Order(DeliveryOrdersBrdDataLoadingResponse response, string number)
        {
            return response.DeliveryOrdersLoadingResponse.DeliveryOrders.Single(o => o.DeliveryNumber == number);
        }

        private static AsyncErrorHandler Handler(string what, ManualResetEvent done)
        {
            return (error, exception) =>
            {
                if (error)
                {
                    Console.WriteLine(what + " failed: " + exception.GetType().Name + ": " + exception.Message);
                }
                done.Set();
            };
        }

        private static void Print(string title, IEnumerable<DeliveryOrder> orders)
        {
            Console.WriteLine(title + ":");
            foreach (var order in orders.OrderBy(o => o.DeliveryNumber))
            {
                Console.WriteLine("  " + order.DeliveryNumber + " " + order.DeliveryStatus + " " + order.OrderSum + " " + order.PhoneNumber + " "
                    + (order.DeliveryTerminal == null ? "" : order.DeliveryTerminal.Name) + ", " + order.Items.Count + " items"
                    + (order.Courier == null ? "" : ", courier " + order.Courier.Name));
            }
        }

        private static void PrintSave(string what, DeliveryOrderSaveResult result)
        {
            Console.WriteLine(what + ": " + (result.HasConflict ? "conflict: " + result.ConflictMessage : "saved"));
        }
    }
}
