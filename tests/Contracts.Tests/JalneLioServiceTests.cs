using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using jalneLio.Service.Contracts.Front;
using jalneLio.Service.Contracts.Front.Data;
using jalneLio.Service.Contracts.Front.Data.Guests;
using jalneLio.Service.Contracts.Front.Data.PromoActions;
using jalneLio.Service.Contracts.Front.Exceptions;
using Xunit;

namespace Contracts.Tests
{
    public sealed class JalneLioServiceTests : IDisposable
    {
        private const string Org = "1001", AnnaCard = "7770001234567", AnnaPhone = "+79001112233", BorisCard = "7770007654321", BorisPhone = "+79004445566";

        private readonly ServiceHost host;
        private readonly IJalneLioService service;
        private readonly IPingService pingService;

        public JalneLioServiceTests()
        {
            var address = Loopback.Address();
            host = Stubs.JalneLio.Program.Open(address);
            service = new ChannelFactory<IJalneLioService>(new BasicHttpBinding(), address + "JalneLioService").CreateChannel();
            pingService = new ChannelFactory<IPingService>(new BasicHttpBinding(), address + "PingService").CreateChannel();
        }

        public void Dispose()
        {
            host.Close();
        }

        private static JalneLioRequestInfo Order(string orderId, string card, decimal sum)
        {
            return new JalneLioRequestInfo
            {
                OrderId = orderId, OrganizationExternalId = Org, CardExternalId = card, CardExternalIdType = JalneLioExternalIdType.MagnetCard, Sum = sum, FullSum = sum,
                Items = new List<JalneLioOrderItem>
                {
                    new JalneLioOrderItem { Id = Guid.NewGuid(), ProductCode = "M01", ProductName = "Steak", Amount = 1, Sum = sum - 150 },
                    new JalneLioOrderItem { Id = Guid.NewGuid(), ProductCode = "D01", ProductName = "Cheesecake", Amount = 1, Sum = 150 }
                }
            };
        }

        private static JalneLioOrderInfo Plain(JalneLioRequestInfo order)
        {
            return new JalneLioOrderInfo { OrderId = order.OrderId, OrganizationExternalId = order.OrganizationExternalId, Sum = order.Sum, FullSum = order.FullSum, Items = order.Items };
        }

        private static JalneLioFaultReason Reason(Action call)
        {
            return Assert.Throws<FaultException<JalneLioServiceFault>>(call).Detail.FaultReason;
        }

        [Fact]
        public void IdentifiesAGuestByCardPhoneOrId()
        {
            var card = service.AuthorizeUserFromTerminal(AnnaCard, UserSearchScope.MagnetCard | UserSearchScope.Barcode, Org, Guid.NewGuid(), "Cashier");
            Assert.Equal(("Anna Petrova", JalneLioExternalIdType.MagnetCard), (card.UserData.FullName, card.CardExternalIdType));
            Assert.Equal(card.UserData.LoginEntryId, service.AuthorizeUser(AnnaPhone, UserSearchScope.Phone, Org).UserData.LoginEntryId);

            var guest = service.GetPublicAndPrivateGuestInfo(card.UserData.LoginEntryId.ToString(), JalneLioExternalIdType.Id, Org);
            Assert.Equal((AnnaPhone, AnnaCard), (guest.PrivateGuestInfo.Phone, guest.PublicGuestInfo.MagnetCard));
            Assert.NotEmpty(service.GetUserWallets(AnnaPhone, UserSearchScope.Phone, Org));
            Assert.NotEmpty(service.GetUserPhoto(AnnaCard, JalneLioExternalIdType.MagnetCard, Org).Photo);
        }

        [Fact]
        public void AnUnknownCardComesBackAsTypedFaultWithTheCardMasked()
        {
            var fault = Assert.Throws<FaultException<JalneLioServiceFault>>(() => service.AuthorizeUser("7770000000000", UserSearchScope.MagnetCard, Org));
            Assert.Equal(JalneLioFaultReason.UserNotFoundByCardNumber, fault.Detail.FaultReason);
            Assert.Contains("777*******000", fault.Detail.Message);
            Assert.Equal(JalneLioFaultReason.UserNotFoundByPhone, Reason(() => service.GetUserWallets("+70000000000", UserSearchScope.Phone, Org)));
        }

        [Fact]
        public void PaysWithTheCardAndUndoes()
        {
            var order = Order("order-1", AnnaCard, 600);
            Assert.Equal(AnnaCard, service.AuthorizePaymentFromTerminal(order).CardExternalId);
            var maximum = new JalneLioMaxPaymentRequest { UserId = AnnaCard, UserIdType = MaxPaymentRequestUserIdType.Card, OrderFullSum = 600, SumToPay = 200, JalneLioOrganizationId = Org };
            Assert.Equal(MaxPaymentRequestUserIdType.Card, service.AssertMaximumPaymentSumForUser(maximum).FoundByUserIdType);

            order.PaymentItems = new List<PaymentItem> { new PaymentItem { PaymentTypeCode = "Bonus", Sum = 200 } };
            order.ExternalTransactionId = Guid.NewGuid();
            Assert.Equal(100m, service.Pay(order).CurrentBalance);
            Assert.Equal(JalneLioFaultReason.TransactionAlreadyProcessed, Reason(() => service.Pay(order)));
            service.CancelPayment(order);
            Assert.Equal(300m, service.AuthorizeUser(AnnaCard, UserSearchScope.MagnetCard, Org).CurrentBalance);
            Assert.Equal(JalneLioFaultReason.TransactionAlreadyCancelled, Reason(() => service.CancelPayment(order)));

            order.ExternalTransactionId = Guid.NewGuid();
            service.Pay(order);
            var aborted = service.Abort(new JalneLioAbortRequestInfo { OrganizationExternalId = Org, OrderId = order.OrderId });
            Assert.Equal((200m, 300m), (aborted.OperationSum, aborted.CurrentBalance));
        }

        [Fact]
        public void AddsBonusesAndRefillsTheBalance()
        {
            var order = Order("order-1", AnnaCard, 600);
            Assert.Equal(JalneLioFaultReason.WrongOrderUser, Reason(() => service.RegisterPaidOrder(Plain(order))));
            Assert.Equal(AnnaCard, service.AddBonus(order).CardExternalId);
            var refill = new JalneLioRequestInfo { OrganizationExternalId = Org, CardExternalId = AnnaCard, CardExternalIdType = JalneLioExternalIdType.MagnetCard, PaymentTypeCode = "Deposit", Sum = 500 };
            Assert.Equal(1500m, service.RefillBalance(refill).CurrentBalance);
            Assert.Equal(AnnaCard, service.RegisterPaidOrder(Plain(order)).CardExternalId);

            service.RegisterOrderDividedByCashRegisters(new OrderDividedByCashRegistersInfo
            {
                Id = Guid.NewGuid(), ExternalOrderId = Guid.NewGuid(), GeneratedOrders = new List<OrderDividedByCashRegistersGeneratedOrder> { new OrderDividedByCashRegistersGeneratedOrder() }
            });
            Assert.Empty(service.GetMobilePaymentsForCurrentOrders(Org, DateTime.Today));
        }

        [Fact]
        public void GivesDiscountsPromoCodesAndActivatesKeywords()
        {
            var order = Order("order-1", AnnaCard, 600);
            var discount = service.GetDiscount(order);
            Assert.Equal((600m, AnnaCard), (discount.OrderSum, discount.CardExternalId));
            order.Items.Add(new JalneLioOrderItem { ProductCode = "S01", ProductName = "Soup", Amount = 1, Sum = 200 });
            order.Sum = 800;
            Assert.Equal(800m, service.UpdateOrder(Plain(order)).OrderSum);

            Assert.NotEmpty(service.RequestPromoCodeForOrder(Plain(order)).PromoCode);

            Assert.Equal(KeywordActivationStatus.OwnKeyword, service.TryActivateKeyword(AnnaCard, JalneLioExternalIdType.MagnetCard, Plain(order), "ANNA").Status);
            var activation = service.TryActivateKeyword(BorisCard, JalneLioExternalIdType.MagnetCard, Plain(order), "ANNA");
            Assert.Equal((KeywordActivationStatus.Ok, PromoActionType.Flyer), (activation.Status, activation.PromoActionType));
        }

        [Fact]
        public void BindsActivatesAndUnbindsExternalIds()
        {
            const string newCard = "7770009999999";
            service.BindExternalId(new JalneLioExternalIdBindingRequest { PhoneNumber = BorisPhone, ExternalId = newCard, ExternalIdType = JalneLioExternalIdType.MagnetCard, OrganizationExternalId = Org });
            Assert.Equal(JalneLioFaultReason.JalneLioNotActivated, Reason(() => service.AuthorizeUser(newCard, UserSearchScope.MagnetCard, Org)));
            service.ActivateExternalId(newCard);
            Assert.Equal("Boris Ivanov", service.AuthorizeUser(newCard, UserSearchScope.MagnetCard, Org).UserData.FullName);

            var belowLevel = Assert.Throws<FaultException<JalneLioServiceCardIssueLevelFault>>(() => service.BindExternalId(
                new JalneLioExternalIdBindingRequest { PhoneNumber = "+79000000001", ExternalId = "7770005555555", ExternalIdType = JalneLioExternalIdType.MagnetCard, OrganizationExternalId = Org }));
            Assert.Equal(JalneLioFaultReason.UserBalanceLessThanCardIssueLevel, belowLevel.Detail.FaultReason);

            var order = Order("order-3", newCard, 600);
            service.GetDiscount(order);
            service.UnbindExternalId(new JalneLioUnbindOrderRequestInfo { OrganizationExternalId = Org, OrderId = order.OrderId });
            Assert.Equal(JalneLioFaultReason.WrongOrderUser, Reason(() => service.UpdateOrder(Plain(order))));
        }

        [Fact]
        public void CreatesAGuestOnce()
        {
            var created = service.GetOrCreateUser(Org, new CreateUserRequest { Name = "Vera", MainPhone = "+79007778899" }).LoginEntryId;
            Assert.NotEqual(Guid.Empty, created);
            Assert.Equal(created, service.GetOrCreateUser(Org, new CreateUserRequest { Name = "Vera", MainPhone = "+79007778899" }).LoginEntryId);
            Assert.Equal(created, service.AuthorizeUser("+79007778899", UserSearchScope.Phone, Org).UserData.LoginEntryId);
        }

        [Fact]
        public void GivesTheOrganizationsSettings()
        {
            var front = service.GetFrontSettings(Org);
            Assert.Equal((TimeSpan.FromHours(2), "29"), (front.PromoCodeLifetime, front.BarcodePrefix));
            Assert.True(service.GetDeliverySettings(Org).AuthorizationByClientEnabled);
            Assert.Equal(JalneLioFaultReason.EitherOrganizationAndLegalEntityNotDefined, Reason(() => service.GetDeliverySettings("9999")));
        }

        [Fact]
        public void AnswersPingEchoSelfDiagnosticsAndPosEvents()
        {
            Assert.True(service.Ping(new JalneLioPingRequestInfo { ComputerName = "pos", OrganizationExternalId = Org }));
            Assert.False(service.Ping(new JalneLioPingRequestInfo { ComputerName = "pos", OrganizationExternalId = "9999" }));
            pingService.Ping();
            Assert.Equal("hello", pingService.Echo("hello"));
            service.UploadFrontSelfDiagnosticInfoData(new FrontSelfDiagnosticInfo { OrganizationExternalId = Org, StatisticDate = DateTimeOffset.Now, PaidOrdersCount = 3 });
            var logged = service.LogEvents(new[] { new PosEvent { EventType = "CardAuthorized", EventScope = "Cash", TimeStamp = DateTimeOffset.Now } });
            Assert.Equal("Ok", logged.ResultCode);
        }
    }
}
