/*
 * Example caller of the loyalty service contracts (IJalneLioService and IPingService of part 005):
 * calls each operation through a WCF ChannelFactory at the address from App.config or the first
 * argument, as a POS front would along an order, and prints what comes back, card ids masked.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using jalneLio.Service.Contracts.Front;
using jalneLio.Service.Contracts.Front.Data;
using jalneLio.Service.Contracts.Front.Data.Guests;
using jalneLio.Service.Contracts.Front.Exceptions;

namespace Examples.JalneLio
{
	internal static class Program
	{
		private const string Org = "1001", AnnaCard = "7770001234567", AnnaPhone = "+79001112233", BorisCard = "7770007654321", NewCard = "7770009999999";

		private static void Main(string[] args)
		{
			var address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Address"];
			var service = new ChannelFactory<IJalneLioService>(new BasicHttpBinding(), address + "JalneLioService").CreateChannel();
			var pingService = new ChannelFactory<IPingService>(new BasicHttpBinding(), address + "PingService").CreateChannel();

			// Settings, ping and echo
			var front = service.GetFrontSettings(Org);
			Console.WriteLine("GetFrontSettings: promo codes live {0}, change replenished {1} from {2}, barcode prefix {3}, card mask {4}",
				front.PromoCodeLifetime, front.SuggestReplenishForChange, front.MinDenominationForChange, front.BarcodePrefix, front.CardMasks[0].CardNumberMask);
			Console.WriteLine("GetDeliverySettings: authorization by client {0}", service.GetDeliverySettings(Org).AuthorizationByClientEnabled);
			Console.WriteLine("Ping: {0}, of an unknown organization: {1}", service.Ping(new JalneLioPingRequestInfo { ComputerName = Environment.MachineName, OrganizationExternalId = Org }),
				service.Ping(new JalneLioPingRequestInfo { ComputerName = Environment.MachineName, OrganizationExternalId = "9999" }));
			pingService.Ping();
			Console.WriteLine("IPingService.Echo: " + pingService.Echo("hello"));

			// Identify a guest by card, phone or id
			var card = service.AuthorizeUserFromTerminal(AnnaCard, UserSearchScope.MagnetCard | UserSearchScope.Barcode, Org, Guid.NewGuid(), "Cashier");
			Print("AuthorizeUserFromTerminal", card);
			Print("AuthorizeUser", service.AuthorizeUser(AnnaPhone, UserSearchScope.Phone, Org));
			Print("AuthorizeUserFromTerminal", service.AuthorizeUserFromTerminal(card.UserData.LoginEntryId.ToString(), UserSearchScope.Id, Org, Guid.NewGuid(), "Cashier"));
			Try("AuthorizeUser", () => service.AuthorizeUser("7770000000000", UserSearchScope.MagnetCard, Org));
			foreach (var wallet in service.GetUserWallets(AnnaPhone, UserSearchScope.Phone, Org))
				Console.WriteLine("GetUserWallets: {0} {1}", wallet.Wallet.Name, wallet.Balance);
			var guest = service.GetPublicAndPrivateGuestInfo(AnnaCard, JalneLioExternalIdType.MagnetCard, Org);
			Console.WriteLine("GetPublicAndPrivateGuestInfo: {0} {1}, {2}, card {3}, balance {4}, discount {5} %", guest.PublicGuestInfo.Name, guest.PrivateGuestInfo.LastName,
				guest.PublicGuestInfo.PhoneNumber, Util.MaskExternalId(guest.PrivateGuestInfo.MagnetCardNumber, JalneLioExternalIdType.MagnetCard), guest.Balance, guest.Discount);
			Console.WriteLine("GetUserPhoto: {0} bytes", service.GetUserPhoto(AnnaCard, JalneLioExternalIdType.MagnetCard, Org).Photo.Length);

			// Discounts, promo codes and keywords
			var order = new JalneLioRequestInfo
			{
				OrderId = "order-1", OrganizationExternalId = Org, CardExternalId = AnnaCard, CardExternalIdType = JalneLioExternalIdType.MagnetCard, Sum = 450, FullSum = 450,
				Items = new List<JalneLioOrderItem> { Item("S01", "Soup", 200), Item("M01", "Steak", 250) }
			};
			PrintOrder("GetDiscount", service.GetDiscount(order));
			order.Items.Add(Item("D01", "Cheesecake", 150));
			order.Sum = order.FullSum = 600;
			PrintOrder("UpdateOrder", service.UpdateOrder(Plain(order)));
			Console.WriteLine("RequestPromoCodeForOrder: {0}", service.RequestPromoCodeForOrder(Plain(order)));
			var borisOrder = Plain(order);
			borisOrder.OrderId = "order-2";
			foreach (var keyword in new[] { "NOSUCH", "ANNA", "ANNA" })
			{
				var activation = service.TryActivateKeyword(BorisCard, JalneLioExternalIdType.MagnetCard, borisOrder, keyword);
				Console.WriteLine("TryActivateKeyword({0}) by Boris: {1}, {2}{3}", keyword, activation.Status, activation.SuccessDescription ?? activation.ErrorDescription,
					activation.Status == 0 ? ", free product sum " + activation.FreeProductSum : "");
			}
			Console.WriteLine("TryActivateKeyword(ANNA) by Anna: {0}", service.TryActivateKeyword(AnnaCard, JalneLioExternalIdType.MagnetCard, Plain(order), "ANNA").Status);

			// Pay with the card and undo
			PrintOrder("AuthorizePaymentFromTerminal", service.AuthorizePaymentFromTerminal(order));
			var maximum = new JalneLioMaxPaymentRequest { UserId = AnnaCard, UserIdType = MaxPaymentRequestUserIdType.Card | MaxPaymentRequestUserIdType.Phone, OrderFullSum = 600, SumToPay = 200, JalneLioOrganizationId = Org };
			var allowed = service.AssertMaximumPaymentSumForUser(maximum);
			Console.WriteLine("AssertMaximumPaymentSumForUser(200): allowed, found by {0} as {1}", allowed.FoundByUserIdType, allowed.JalneLioExternalIdType);
			maximum.SumToPay = 400;
			Try("AssertMaximumPaymentSumForUser(400)", () => service.AssertMaximumPaymentSumForUser(maximum));
			order.PaymentItems = new List<PaymentItem> { new PaymentItem { PaymentTypeCode = "Bonus", Sum = 200 } };
			order.ExternalTransactionId = Guid.NewGuid();
			PrintResult("Pay", service.Pay(order));
			Try("Pay again", () => service.Pay(order));
			service.CancelPayment(order);
			Console.WriteLine("CancelPayment: balance {0}", service.AuthorizeUser(AnnaCard, UserSearchScope.MagnetCard, Org).CurrentBalance);
			Try("CancelPayment again", () => service.CancelPayment(order));
			order.ExternalTransactionId = Guid.NewGuid();
			PrintResult("Pay", service.Pay(order));
			PrintResult("Abort", service.Abort(new JalneLioAbortRequestInfo { OrganizationExternalId = Org, OrderId = order.OrderId }));

			// Bonuses and balance
			order.ExternalTransactionId = null;
			PrintResult("AddBonus", service.AddBonus(order));
			PrintResult("RefillBalance", service.RefillBalance(new JalneLioRequestInfo { OrganizationExternalId = Org, CardExternalId = AnnaCard, CardExternalIdType = JalneLioExternalIdType.MagnetCard, PaymentTypeCode = "Deposit", Sum = 500 }));
			PrintResult("RegisterPaidOrder", service.RegisterPaidOrder(Plain(order)));
			service.RegisterOrderDividedByCashRegisters(new OrderDividedByCashRegistersInfo
			{
				Id = Guid.NewGuid(), ExternalOrderId = Guid.NewGuid(),
				GeneratedOrders = new List<OrderDividedByCashRegistersGeneratedOrder> { new OrderDividedByCashRegistersGeneratedOrder { ExternalOrderId = Guid.NewGuid() } }
			});
			Console.WriteLine("RegisterOrderDividedByCashRegisters: sent");
			Console.WriteLine("GetMobilePaymentsForCurrentOrders: {0} payments", service.GetMobilePaymentsForCurrentOrders(Org, DateTime.Today).Length);

			// Bind, unbind and activate external ids
			service.BindExternalId(new JalneLioExternalIdBindingRequest { PhoneNumber = "+79004445566", ExternalId = NewCard, ExternalIdType = JalneLioExternalIdType.MagnetCard, OrganizationExternalId = Org });
			Console.WriteLine("BindExternalId: {0} bound to Boris", NewCard.Mask());
			Try("AuthorizeUser", () => service.AuthorizeUser(NewCard, UserSearchScope.MagnetCard, Org));
			service.ActivateExternalId(NewCard);
			Print("ActivateExternalId, then AuthorizeUser", service.AuthorizeUser(NewCard, UserSearchScope.MagnetCard, Org));
			Try("BindExternalId of a new phone", () => service.BindExternalId(new JalneLioExternalIdBindingRequest { PhoneNumber = "+79000000001", ExternalId = "7770005555555", ExternalIdType = JalneLioExternalIdType.MagnetCard, OrganizationExternalId = Org }));
			service.UnbindExternalId(new JalneLioUnbindOrderRequestInfo { OrganizationExternalId = Org, OrderId = order.OrderId });
			Console.WriteLine("UnbindExternalId: {0} unbound", order.OrderId);
			Try("UpdateOrder", () => service.UpdateOrder(Plain(order)));

			// Create a guest
			var created = service.GetOrCreateUser(Org, new CreateUserRequest { Name = "Vera", SurName = "Smirnova", MainPhone = "+79007778899" });
			Console.WriteLine("GetOrCreateUser: {0}, again: {1}", created.LoginEntryId, service.GetOrCreateUser(Org, new CreateUserRequest { Name = "Vera", MainPhone = "+79007778899" }).LoginEntryId);
			Print("AuthorizeUser", service.AuthorizeUser("+79007778899", UserSearchScope.Phone, Org));

			// Self-diagnostics and POS events
			service.UploadFrontSelfDiagnosticInfoData(new FrontSelfDiagnosticInfo { OrganizationExternalId = Org, StatisticDate = DateTimeOffset.Now, ComputerName = Environment.MachineName, PaidOrdersCount = 3 });
			Console.WriteLine("UploadFrontSelfDiagnosticInfoData: sent");
			var logged = service.LogEvents(new[] { new PosEvent { EventType = "CardAuthorized", EventScope = "Cash", TimeStamp = DateTimeOffset.Now, ExternalId = AnnaCard.Mask(), OrderId = order.OrderId, OrganizationId = Org } });
			Console.WriteLine("LogEvents: {0}, {1}", logged.ResultCode, logged.Message);

			// Masking of card numbers in logs
			Console.WriteLine("Mask: {0} | {1} | {2} | {3}", "123".Mask(), AnnaCard.Mask(), Guid.Empty.ToString().Mask(), Util.MaskExternalId(AnnaPhone, UserSearchScope.Phone));
		}

		private static JalneLioOrderItem Item(string code, string name, decimal sum)
		{
			return new JalneLioOrderItem { Id = Guid.NewGuid(), ProductCode = code, ProductName = name, Amount = 1, Sum = sum, SumAfterDiscount = sum };
		}

		// The order without the card, as the operations that take a JalneLioOrderInfo expect it.
		private static JalneLioOrderInfo Plain(JalneLioRequestInfo order)
		{
			return new JalneLioOrderInfo { OrderId = order.OrderId, OrganizationExternalId = order.OrganizationExternalId, Sum = order.Sum, FullSum = order.FullSum, Items = order.Items };
		}

		private static void Print(string operation, JalneLioCardInfo card)
		{
			Console.WriteLine("{0}: {1} {2}: {3}, balance {4}, bonus {5} %, max payment {6} %, discount {7}, keyword {8}", operation, card.CardExternalIdType,
				Util.MaskExternalId(card.CardExternalId, card.CardExternalIdType), card.UserData.FullName, card.CurrentBalance, card.BonusPercent, card.MaxPaymentPercent,
				card.DiscountInfo?.ThresholdName ?? "none", card.CurrentKeyword?.Keyword ?? "none");
		}

		private static void PrintOrder(string operation, JalneLioCardInfo card)
		{
			Console.WriteLine("{0}: {1}, to pay {2}, payable by card {3}, bonus {4}, discounts {5}", operation, card, card.OrderSumToPay, card.MaxPaymentSum, card.BonusSum,
				card.DiscountMarketingCampaigns == null ? "none" : string.Join(", ", card.DiscountMarketingCampaigns.SelectMany(c => c.Operations).Select(o => o.Name + " -" + o.Discount)));
		}

		private static void PrintResult(string operation, JalneLioOperationResult result)
		{
			Console.WriteLine("{0}: {1} on {2}, balance {3}", operation, result.OperationSum, Util.MaskExternalId(result.CardExternalId, JalneLioExternalIdType.MagnetCard), result.CurrentBalance);
		}

		private static void Try(string operation, Action call)
		{
			try
			{
				call();
				Console.WriteLine("{0}: done", operation);
			}
			catch (FaultException<JalneLioServiceCardIssueLevelFault> e)
			{
				Console.WriteLine("{0}: card issue level fault {1}: {2} (level {3}, balance {4})", operation, e.Detail.FaultReason, e.Detail.Message, e.Detail.CardIssueLevel, e.Detail.UserBalance);
			}
			catch (FaultException<JalneLioServiceFault> e)
			{
				Console.WriteLine("{0}: fault {1}: {2}", operation, e.Detail.FaultReason, e.Detail.Message);
			}
		}
	}
}
