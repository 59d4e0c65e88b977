using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Brarovo.Data;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;
using Xunit;

namespace Data.Tests
{
    /// <summary>
    /// The rules of the transport: how values cross the wire, faults and failed connections.
    /// </summary>
    public class TransportTests
    {
        private static T RoundTrip<T>(object value)
        {
            return (T)Serializer.FromXml(Serializer.ToXml("value", value), typeof(T));
        }

        private static DeliveryOrder NewOrder(Customer customer, DeliveryTerminal terminal)
        {
            return new DeliveryOrder(Guid.NewGuid(), customer, DeliveryStatus.ON_WAY, "+7 1", 12.345m, null,
                new DateTime(2024, 5, 14, 10, 0, 0, DateTimeKind.Utc), null, "N-1", null, new DateTime(2024, 5, 14, 9, 0, 0), false, terminal);
        }

        [Fact]
        public void EntityGraphKeepsValuesAndSharedAndCyclicReferences()
        {
            DeliveryEntitiesRegistry.RegisterClasses();
            var order = NewOrder(new Customer(Guid.NewGuid(), "Anna"), new DeliveryTerminal(Guid.NewGuid(), "T"));
            order.SplitParentId = Guid.NewGuid();
            var pizza = new Product(Guid.NewGuid(), "Pizza");
            order.Items.Add(new DeliveryOrderItem(Guid.NewGuid(), order, 2, 5, pizza, 10, DeliveryOrderItemStatus.COOKING_STARTED));
            order.Items.Add(new DeliveryOrderItem(Guid.NewGuid(), order, 1, 5, pizza, 5, DeliveryOrderItemStatus.SERVED));

            var read = RoundTrip<DeliveryOrder>(order);

            Assert.Equal(order.Id, read.Id);
            Assert.Equal(12.345m, read.OrderSum);
            Assert.Equal(DateTimeKind.Utc, read.DeliveryDate.Kind);
            Assert.Equal(order.DeliveryDate, read.DeliveryDate);
            Assert.Equal(DeliveryStatus.ON_WAY, read.DeliveryStatus);
            Assert.Equal(order.SplitParentId, read.SplitParentId);
            Assert.Null(read.Courier);
            Assert.Equal("Anna", read.Customer.Name);
            Assert.Equal(2, read.Items.Count);
            Assert.Same(read, read.Items[0].DeliveryOrder);
            Assert.Same(read.Items[0].Product, read.Items[1].Product);
            Assert.Equal(DeliveryOrderItemStatus.SERVED, read.Items[1].Status);
            Assert.True(read.Items[0].MainPiece);
        }

        [Fact]
        public void CollectionsNullablesAndByValueTakeTheExpectedTypes()
        {
            DeliveryEntitiesRegistry.RegisterClasses();
            var ids = new List<Guid> { Guid.NewGuid(), Guid.NewGuid() };
            var element = Serializer.ToXml("ids", ids);
            Assert.Equal("java.util.ArrayList", (string)element.Attribute("t"));
            Assert.Equal(ids, (ICollection<Guid>)Serializer.FromXml(element, typeof(ICollection<Guid>)));

            var terminal = new DeliveryTerminal(Guid.NewGuid(), "T");
            var counts = RoundTrip<Dictionary<DeliveryTerminal, int>>(new Dictionary<DeliveryTerminal, int> { { terminal, 3 } });
            Assert.Equal(3, counts[new DeliveryTerminal(terminal.Id, "other copy")]);

            var order = RoundTrip<ByValue<DeliveryOrder>>(new ByValue<DeliveryOrder>(NewOrder(null, null))).Value;
            Assert.Equal("N-1", order.DeliveryNumber);
            Assert.Null(order.Customer);
            Assert.Null(order.SplitParentId);
            Assert.Equal(ids[0], RoundTrip<Guid?>(ids[0]));
            Assert.Null(RoundTrip<Guid?>(null));
            Assert.Null(RoundTrip<ICollection<Guid>>(null));
        }

        [Fact]
        public void RegistryKeepsTheFirstNameAndTakesPairsAgain()
        {
            DeliveryEntitiesRegistry.RegisterClasses();
            DeliveryEntitiesRegistry.RegisterClasses();
            EntitiesRegistryBase.AddType(typeof(string), "another.String");
            Assert.Equal("java.lang.String", EntitiesRegistryBase.FindName(typeof(string)));
            Assert.Equal("java.util.HashMap", EntitiesRegistryBase.FindName(typeof(Dictionary<Guid, int>)));
            Assert.Equal(typeof(DeliveryOrderDraft), EntitiesRegistryBase.FindType("DeliveryOrderDraft"));
        }

        [Fact]
        public void ServerFaultReachesTheCaller()
        {
            using (new ServerRun())
            {
                var service = DeliveryServiceClientFactory.DeliveryOrdersService;
                var fault = Assert.Throws<ServerFault>(() => service.AssignOperator(null, Guid.NewGuid()).CallSync());
                Assert.Equal("KeyNotFoundException", fault.FaultType);

                Exception reported = null;
                var resultGiven = false;
                var done = new ManualResetEvent(false);
                service.AssignOperator(null, Guid.NewGuid(), (error, exception) => { reported = error ? exception : null; done.Set(); }, order => resultGiven = true);
                Assert.True(done.WaitOne(10000));
                Assert.IsType<ServerFault>(reported);
                Assert.False(resultGiven);

                Assert.Throws<ServerFault>(() => new RemoteMethodCaller("noSuchService", "noSuchMethod").CreateCall<object>().CallSync());
            }
        }

        [Fact]
        public void RefusedConnectionReachesTheCaller()
        {
            DeliveryServiceClientFactory.Register();
            RemoteMethodCaller.ServerAddress = "http://127.0.0.1:" + ServerRun.FreePort() + "/";
            var service = DeliveryServiceClientFactory.CustomerOrdersHistoryService;

            var thrown = Assert.Throws<BrarovoServiceConnectionException>(() => service.LoadCustomerOrdersHistory(Guid.NewGuid()).CallSync());
            Assert.IsType<WebException>(thrown.InnerException);
            var task = service.LoadCustomerOrdersHistory(Guid.NewGuid(), "state");
            Assert.IsType<BrarovoServiceConnectionException>(Assert.Throws<AggregateException>(() => task.Wait()).InnerException);
            Assert.Equal("state", task.AsyncState);
        }

        [Fact]
        public void AsyncCallHandsTheResultOnTheCallersContextThenReportsNoError()
        {
            using (new ServerRun())
            {
                var context = new RecordingContext();
                var calls = new List<string>();
                var done = new ManualResetEvent(false);
                SynchronizationContext.SetSynchronizationContext(context);
                try
                {
                    DeliveryServiceClientFactory.DeliveryOrdersDraftService.LoadDeliveryOrderDraft(ServerRun.Id(5, 1),
                        (error, exception) => { calls.Add("error " + error + " " + (exception == null)); done.Set(); },
                        drafts => calls.Add("result " + drafts.Count));
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(null);
                }
                Assert.True(done.WaitOne(10000));
                Assert.Equal(new[] { "result 2", "error False True" }, calls);
                Assert.Equal(1, context.Posts);
            }
        }

        private sealed class RecordingContext : SynchronizationContext
        {
            public int Posts;

            public override void Post(SendOrPostCallback d, object state)
            {
                Interlocked.Increment(ref Posts);
                base.Post(d, state);
            }
        }
    }
}
