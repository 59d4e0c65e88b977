/*
 * Stand-in for the jalneLio loyalty service (IJalneLioService and IPingService of part 005), which
 * can't be had here. It keeps an organization's settings, guests with their identifiers (phone, id,
 * cards), wallets and balances, orders with the guest bound to them, payment and bonus operations,
 * promo codes and keyword flyers in memory, and does the work of each operation on them. Card ids
 * are masked in what it prints. An identifier it doesn't know comes back as
 * FaultException<JalneLioServiceFault>, a binding below the card issue level as
 * FaultException<JalneLioServiceCardIssueLevelFault>.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using jalneLio.Service.Contracts.Front;
using jalneLio.Service.Contracts.Front.Data;
using jalneLio.Service.Contracts.Front.Data.CardMask;
using jalneLio.Service.Contracts.Front.Data.DiscountMarketingCampaign;
using jalneLio.Service.Contracts.Front.Data.Guests;
using jalneLio.Service.Contracts.Front.Data.PromoActions;
using jalneLio.Service.Contracts.Front.Exceptions;

namespace Stubs.JalneLio
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
	public class JalneLioService : IJalneLioService, IPingService
	{
		private sealed class Organization
		{
			public decimal BonusPercent, MaxPaymentPercent, RequiredChequeSum, MinBalanceForPayment, CardIssueLevel;
			public bool AllowPaymentWithoutPhoto;
			public int PromoCodeLength;
			public FrontSettings FrontSettings;
			public DeliverySettings DeliverySettings;
		}

		private sealed class Guest
		{
			public Guid Id;
			public string Phone, Name, LastName, Email, ActivatedKeyword;
			public decimal DiscountPercent;
			public byte[] Photo;
			public FlyerPromoAction Flyer;
			public UserWallet[] Wallets; // the first is the bonus wallet
		}

		private sealed class Order
		{
			public readonly Guid Id = Guid.NewGuid();
			public JalneLioOrderInfo Info;
			public Guest Guest;
			public JalneLioExternalIdType CardType;
			public string CardId, PromoCode;
		}

		private sealed class Operation
		{
			public readonly Guid Id = Guid.NewGuid();
			public Order Order;
			public Guest Guest;
			public string CardId;
			public UserWallet Wallet;
			public decimal Sum;
			public Guid? TransactionId;
			public bool Cancelled;
		}

		private static readonly Dictionary<MaxPaymentRequestUserIdType, UserSearchScope> Scopes = new Dictionary<MaxPaymentRequestUserIdType, UserSearchScope>
		{
			[MaxPaymentRequestUserIdType.Barcode] = UserSearchScope.Barcode,
			[MaxPaymentRequestUserIdType.Card] = UserSearchScope.MagnetCard,
			[MaxPaymentRequestUserIdType.CardTrack] = UserSearchScope.MagnetCard,
			[MaxPaymentRequestUserIdType.Phone] = UserSearchScope.Phone,
			[MaxPaymentRequestUserIdType.Id] = UserSearchScope.Id
		};

		private readonly Wallet[] wallets =
		{
			new Wallet { Id = Guid.NewGuid(), Name = "Bonus", IsActive = true },
			new Wallet { Id = Guid.NewGuid(), Name = "Deposit", IsActive = true }
		};

		private readonly Dictionary<string, Organization> organizations = new Dictionary<string, Organization>
		{
			["1001"] = new Organization
			{
				BonusPercent = 5, MaxPaymentPercent = 50, RequiredChequeSum = 100, MinBalanceForPayment = 10, CardIssueLevel = 100, AllowPaymentWithoutPhoto = true,
				PromoCodeLength = JalneLioOrganizationInfo.PromoCodeDefaultLength,
				FrontSettings = new FrontSettings
				{
					PromoCodeLifetime = TimeSpan.FromHours(2), SuggestReplenishForChange = true, MinDenominationForChange = 10, BarcodePrefix = "29",
					CardMasks = new[] { new CardMaskInfo { MaskType = CardMaskInfoType.CardNumberMask, CardNumberMask = "777##########" } }
				},
				DeliverySettings = new DeliverySettings { AuthorizationByClientEnabled = true }
			}
		};

		private readonly Dictionary<(JalneLioExternalIdType, string), Guest> ids = new Dictionary<(JalneLioExternalIdType, string), Guest>();
		private readonly HashSet<(JalneLioExternalIdType, string)> notActivated = new HashSet<(JalneLioExternalIdType, string)>();
		private readonly Dictionary<string, Order> orders = new Dictionary<string, Order>();
		private readonly List<Operation> operations = new List<Operation>();
		private readonly List<PosEvent> events = new List<PosEvent>();
		private readonly Random random = new Random();

		public JalneLioService()
		{
			var anna = AddGuest("+79001112233", Guid.NewGuid(), "Anna", "Petrova");
			anna.DiscountPercent = 5;
			anna.Photo = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");
			anna.Flyer = new FlyerPromoAction
			{
				Id = Guid.NewGuid(), Name = "Bring a friend", Keyword = "ANNA", MinOrderSum = 500, IsActive = true,
				Items = new List<PromoActionItem> { new PromoActionItem { ProductCode = "D01", ProductName = "Cheesecake" } }
			};
			anna.Wallets[0].Balance = 300;
			anna.Wallets[1].Balance = 1000;
			ids[(JalneLioExternalIdType.MagnetCard, "7770001234567")] = anna;
			var boris = AddGuest("+79004445566", Guid.NewGuid(), "Boris", "Ivanov");
			boris.Wallets[0].Balance = 150;
			ids[(JalneLioExternalIdType.MagnetCard, "7770007654321")] = boris;
		}

		public PromoCodeRequestResult RequestPromoCodeForOrder(JalneLioOrderInfo orderInfo)
		{
			var org = Org(orderInfo.OrganizationExternalId);
			var order = Keep(orderInfo);
			var code = order?.PromoCode;
			while (code == null || orders.Values.Any(o => o != order && o.PromoCode == code))
				code = random.Next((int)Math.Pow(10, org.PromoCodeLength)).ToString("D" + org.PromoCodeLength);
			if (order != null)
				order.PromoCode = code;
			Console.WriteLine("RequestPromoCodeForOrder {0}: {1}", orderInfo, code);
			return new PromoCodeRequestResult { PromoCode = code, BonusPercent = org.BonusPercent, MinOrderSumForBonus = org.RequiredChequeSum };
		}

		public JalneLioCardInfo AuthorizeUser(string externalId, UserSearchScope userSearchScope, string organizationExternalId)
		{
			return AuthorizeUserFromTerminal(externalId, userSearchScope, organizationExternalId, Guid.Empty, null);
		}

		public JalneLioCardInfo AuthorizePaymentFromTerminal(JalneLioRequestInfo orderInfo)
		{
			return ForOrder(orderInfo);
		}

		public JalneLioCardInfo AuthorizeUserFromTerminal(string externalId, UserSearchScope userSearchScope, string organizationExternalId, Guid terminalId, string operatorName)
		{
			var org = Org(organizationExternalId);
			var (guest, type) = Find(externalId, userSearchScope);
			return CardInfo(guest, type, externalId, org, organizationExternalId, null);
		}

		public KeywordActivationResult TryActivateKeyword(string externalId, JalneLioExternalIdType externalIdType, JalneLioOrderInfo orderInfo, string paymentCode)
		{
			var org = Org(orderInfo.OrganizationExternalId);
			var guest = Find(externalId, externalIdType);
			var owner = ids.Values.FirstOrDefault(g => g.Flyer != null && g.Flyer.Keyword == paymentCode);
			var flyer = owner?.Flyer;
			var ordered = flyer == null ? null : orderInfo.Items?.FirstOrDefault(i => flyer.Items.Any(p => p.ProductCode == i.ProductCode));
			var status = flyer == null ? KeywordActivationStatus.UnknownKeyword
				: owner == guest ? KeywordActivationStatus.OwnKeyword
				: guest.ActivatedKeyword != null ? KeywordActivationStatus.FreeProductAlreadyProcessed
				: orderInfo.Sum < flyer.MinOrderSum ? KeywordActivationStatus.LowOrderSum
				: ordered == null ? KeywordActivationStatus.FreeProductNotOrdered
				: KeywordActivationStatus.Ok;
			if (status == KeywordActivationStatus.Ok)
				guest.ActivatedKeyword = paymentCode;
			Console.WriteLine("TryActivateKeyword {0}: {1}", paymentCode, status);
			return new KeywordActivationResult
			{
				Keyword = paymentCode, Status = status, PromoActionTypeAll = PromoActionType.Flyer, MinOrderSum = flyer?.MinOrderSum ?? 0,
				FreeProductName = ordered?.ProductName, FreeProductSum = ordered?.Sum ?? 0, ExpirationDate = flyer?.EndDate,
				PromoDishesCodes = flyer?.Items.Select(i => i.ProductCode).ToList(),
				CardInfo = CardInfo(guest, externalIdType, externalId, org, orderInfo.OrganizationExternalId, orderInfo),
				SuccessDescription = status == KeywordActivationStatus.Ok ? ordered.ProductName + " is free by keyword " + paymentCode : null,
				ErrorDescription = status == KeywordActivationStatus.Ok ? null : "Keyword " + paymentCode + ": " + status
			};
		}

		public JalneLioUserPhoto GetUserPhoto(string externalId, JalneLioExternalIdType externalIdType, string organizationExternalId)
		{
			return new JalneLioUserPhoto { Photo = Find(externalId, externalIdType).Photo };
		}

		public JalneLioOperationResult Pay(JalneLioRequestInfo requestInfo)
		{
			var org = Org(requestInfo.OrganizationExternalId);
			var guest = Find(requestInfo.CardExternalId, requestInfo.CardExternalIdType);
			Unprocessed(requestInfo.ExternalTransactionId);
			var wallet = WalletOf(guest, requestInfo);
			var sum = (requestInfo.PaymentItems ?? new PaymentItem[0]).Where(p => p.PaymentTypeCode == wallet.Wallet.Name).Sum(p => p.Sum);
			if (sum <= 0)
				throw Fault("The order has no payment from the " + wallet.Wallet.Name + " wallet", JalneLioFaultReason.InvalidOperationSum);
			if (sum > wallet.Balance - org.MinBalanceForPayment)
				throw Fault("The balance " + wallet.Balance + " is too low to pay " + sum, JalneLioFaultReason.JalneLioBalanceTooLow);
			var max = MaxPayment(org, wallet, requestInfo.FullSum);
			if (sum > max)
				throw Fault("The payment " + sum + " is above the maximum " + max, JalneLioFaultReason.PaymentSumIsHigherThanMaximum);
			return Operate(requestInfo, guest, requestInfo.CardExternalId, wallet, -sum, requestInfo.ExternalTransactionId, org);
		}

		public void CancelPayment(JalneLioRequestInfo requestInfo)
		{
			var guest = Find(requestInfo.CardExternalId, requestInfo.CardExternalIdType);
			Cancel(operations.Where(o => o.Guest == guest && o.Sum < 0 && o.Order?.Info.OrderId == requestInfo.OrderId
				&& (requestInfo.ExternalTransactionId == null || o.TransactionId == requestInfo.ExternalTransactionId)));
		}

		public JalneLioOperationResult AddBonus(JalneLioRequestInfo requestInfo)
		{
			var org = Org(requestInfo.OrganizationExternalId);
			var guest = Find(requestInfo.CardExternalId, requestInfo.CardExternalIdType);
			Unprocessed(requestInfo.ExternalTransactionId);
			var bonus = Bonus(org, requestInfo.FullSum);
			if (bonus <= 0)
				throw Fault("The order sum " + requestInfo.FullSum + " gives no bonus", JalneLioFaultReason.InvalidOperationSum);
			return Operate(requestInfo, guest, requestInfo.CardExternalId, guest.Wallets[0], bonus, requestInfo.ExternalTransactionId, org);
		}

		public JalneLioOperationResult RefillBalance(JalneLioRequestInfo requestInfo)
		{
			var org = Org(requestInfo.OrganizationExternalId);
			var guest = Find(requestInfo.CardExternalId, requestInfo.CardExternalIdType);
			Unprocessed(requestInfo.ExternalTransactionId);
			if (requestInfo.Sum <= 0)
				throw Fault("Refill sum " + requestInfo.Sum + " is not positive", JalneLioFaultReason.InvalidOperationSum);
			return Operate(requestInfo, guest, requestInfo.CardExternalId, WalletOf(guest, requestInfo), requestInfo.Sum, requestInfo.ExternalTransactionId, org);
		}

		public JalneLioOperationResult RegisterPaidOrder(JalneLioOrderInfo orderInfo)
		{
			var org = Org(orderInfo.OrganizationExternalId);
			var order = Keep(orderInfo);
			if (order?.Guest == null)
				throw Fault("No guest is bound to order " + orderInfo.OrderId, JalneLioFaultReason.WrongOrderUser);
			return Operate(orderInfo, order.Guest, order.CardId, order.Guest.Wallets[0], Bonus(org, orderInfo.FullSum), null, org);
		}

		public void BindExternalId(JalneLioExternalIdBindingRequest bindingRequest)
		{
			var org = bindingRequest.OrganizationExternalId == null ? null : Org(bindingRequest.OrganizationExternalId);
			Console.WriteLine("BindExternalId " + bindingRequest);
			var key = (bindingRequest.ExternalIdType, bindingRequest.ExternalId);
			ids.TryGetValue((JalneLioExternalIdType.Phone, bindingRequest.PhoneNumber), out var guest);
			if (ids.TryGetValue(key, out var owner) && owner != guest)
				throw Fault("The " + bindingRequest.ExternalIdType + " belongs to another guest", JalneLioFaultReason.CardTrackReserved);
			var balance = guest?.Wallets[0].Balance ?? 0;
			if (org != null && balance < org.CardIssueLevel)
			{
				var message = "The balance " + balance + " is below the card issue level " + org.CardIssueLevel;
				throw new FaultException<JalneLioServiceCardIssueLevelFault>(new JalneLioServiceCardIssueLevelFault
				{
					Message = message, FaultReason = JalneLioFaultReason.UserBalanceLessThanCardIssueLevel, CardIssueLevel = org.CardIssueLevel, UserBalance = balance
				}, message);
			}
			ids[key] = guest ?? AddGuest(bindingRequest.PhoneNumber, Guid.NewGuid(), null, null);
			if (bindingRequest.ExternalIdType != JalneLioExternalIdType.Phone)
				notActivated.Add(key);
		}

		public void UnbindExternalId(JalneLioUnbindOrderRequestInfo requestInfo)
		{
			Org(requestInfo.OrganizationExternalId);
			if (!orders.TryGetValue(requestInfo.OrderId, out var order) || order.Guest == null)
				throw Fault("No guest is bound to order " + requestInfo.OrderId, JalneLioFaultReason.WrongOrderUser);
			Console.WriteLine("UnbindExternalId " + requestInfo);
			order.Guest = null;
			order.CardId = null;
		}

		public void ActivateExternalId(string activationCode)
		{
			var key = notActivated.FirstOrDefault(k => k.Item2 == activationCode);
			if (!notActivated.Remove(key))
				throw Fault("No identifier waits for activation by this code", JalneLioFaultReason.Unknown);
			Console.WriteLine("ActivateExternalId {0} {1}", key.Item1, Util.MaskExternalId(activationCode, key.Item1));
		}

		public JalneLioOperationResult Abort(JalneLioAbortRequestInfo requestInfo)
		{
			var org = Org(requestInfo.OrganizationExternalId);
			var cancelled = Cancel(operations.Where(o => o.Order != null && o.Order.Info.OrderId == requestInfo.OrderId));
			var last = cancelled.Last();
			return new JalneLioOperationResult
			{
				OperationId = Guid.NewGuid(), CardExternalId = last.CardId, CurrentBalance = last.Wallet.Balance, BonusPercent = org.BonusPercent, OperationSum = -cancelled.Sum(o => o.Sum)
			};
		}

		public bool Ping(JalneLioPingRequestInfo requestInfo)
		{
			Console.WriteLine("Ping from {0} of {1}", requestInfo.ComputerName, requestInfo.OrganizationExternalId);
			return requestInfo.OrganizationExternalId == null || organizations.ContainsKey(requestInfo.OrganizationExternalId);
		}

		public void RegisterOrderDividedByCashRegisters(OrderDividedByCashRegistersInfo order)
		{
			Console.WriteLine("Order {0} divided into {1}", order.ExternalOrderId, string.Join(", ", order.GeneratedOrders.Select(o => o.ExternalOrderId)));
		}

		public JalneLioOrderMobilePaymentInfo[] GetMobilePaymentsForCurrentOrders(string organizationExternalId, DateTime since)
		{
			return new JalneLioOrderMobilePaymentInfo[0];
		}

		public JalneLioCardInfo UpdateOrder(JalneLioOrderInfo orderInfo)
		{
			var org = Org(orderInfo.OrganizationExternalId);
			var order = Keep(orderInfo);
			if (order?.Guest == null)
				throw Fault("No guest is bound to order " + orderInfo.OrderId, JalneLioFaultReason.WrongOrderUser);
			return CardInfo(order.Guest, order.CardType, order.CardId, org, orderInfo.OrganizationExternalId, orderInfo);
		}

		public JalneLioCardInfo GetDiscount(JalneLioRequestInfo requestInfo)
		{
			return ForOrder(requestInfo);
		}

		public JalneLioMaxPaymentResult AssertMaximumPaymentSumForUser(JalneLioMaxPaymentRequest request)
		{
			var org = Org(request.JalneLioOrganizationId);
			var requested = Scopes.Where(p => (request.UserIdType & p.Key) != 0).ToList();
			var (guest, type) = Find(request.UserId, requested.Aggregate(default(UserSearchScope), (scope, p) => scope | p.Value));
			var max = MaxPayment(org, guest.Wallets[0], request.OrderFullSum);
			if (request.SumToPay > max)
				throw Fault("The payment " + request.SumToPay + " is above the maximum " + max, JalneLioFaultReason.PaymentSumIsHigherThanMaximum);
			return new JalneLioMaxPaymentResult
			{
				JalneLioExternalIdType = type, UserId = request.UserId, FoundByUserIdType = requested.First(p => p.Value.ToString() == type.ToString()).Key
			};
		}

		public JalneLioPublicAndPrivateGuestInfo GetPublicAndPrivateGuestInfo(string externalId, JalneLioExternalIdType externalIdType, string organizationExternalId)
		{
			var guest = Find(externalId, externalIdType);
			var card = ids.FirstOrDefault(p => p.Value == guest && p.Key.Item1 == JalneLioExternalIdType.MagnetCard).Key.Item2;
			return new JalneLioPublicAndPrivateGuestInfo
			{
				PublicGuestInfo = new JalneLioGuestInfo { Id = guest.Id, PhoneNumber = guest.Phone, Name = guest.Name, LastName = guest.LastName, Email = guest.Email, MagnetCard = card },
				PrivateGuestInfo = new JalneLioPrivateGuestInfo { GuestId = guest.Id, Phone = guest.Phone, FirstName = guest.Name, LastName = guest.LastName, Email = guest.Email, MagnetCardNumber = card },
				Balance = guest.Wallets[0].Balance, Discount = guest.DiscountPercent
			};
		}

		public FrontSettings GetFrontSettings(string organizationExternalId)
		{
			return Org(organizationExternalId).FrontSettings;
		}

		public void UploadFrontSelfDiagnosticInfoData(FrontSelfDiagnosticInfo data)
		{
			Console.WriteLine("Self-diagnostics of {0} at {1}: {2} ping errors, {3} paid orders, queue {4}",
				data.ComputerName, data.StatisticDate, data.PingErrorsCount, data.PaidOrdersCount, data.QueueSize);
		}

		public UserWallet[] GetUserWallets(string externalId, UserSearchScope userSearchScope, string organizationExternalId)
		{
			return Find(externalId, userSearchScope).guest.Wallets;
		}

		public DeliverySettings GetDeliverySettings(string organizationExternalId)
		{
			return Org(organizationExternalId).DeliverySettings;
		}

		public CreateUserResult GetOrCreateUser(string organizationExternalId, CreateUserRequest userInfo)
		{
			Org(organizationExternalId);
			Guest guest = null;
			if (userInfo.ExternalId != null)
				ids.TryGetValue((JalneLioExternalIdType.Id, userInfo.ExternalId.ToString()), out guest);
			if (guest == null && userInfo.MainPhone != null)
				ids.TryGetValue((JalneLioExternalIdType.Phone, userInfo.MainPhone), out guest);
			if (guest == null && !string.IsNullOrEmpty(userInfo.MainPhone))
			{
				guest = AddGuest(userInfo.MainPhone, userInfo.ExternalId ?? Guid.NewGuid(), userInfo.Name, userInfo.SurName);
				guest.Email = userInfo.Email;
				Console.WriteLine("GetOrCreateUser: {0} {1} created", guest.Name, guest.Phone);
			}
			return new CreateUserResult { LoginEntryId = guest?.Id ?? Guid.Empty };
		}

		public SendPosEventsResult LogEvents(PosEvent[] posEvents)
		{
			foreach (var posEvent in posEvents)
				Console.WriteLine("POS event " + posEvent);
			events.AddRange(posEvents);
			return new SendPosEventsResult { ResultCode = "Ok", Message = posEvents.Length + " events logged, " + events.Count + " in all" };
		}

		public void CreateOrderForDeliveryFromSiteWorkflow(JalneLioOrderInfo orderInfo)
		{
			Keep(orderInfo);
			Console.WriteLine("Delivery order from the site: " + orderInfo);
		}

		public void Ping()
		{
			Console.WriteLine("Ping");
		}

		public string Echo(string msg)
		{
			return msg;
		}

		private JalneLioCardInfo ForOrder(JalneLioRequestInfo requestInfo, [CallerMemberName] string operation = null)
		{
			var org = Org(requestInfo.OrganizationExternalId);
			var guest = Find(requestInfo.CardExternalId, requestInfo.CardExternalIdType, operation);
			Keep(requestInfo, guest);
			return CardInfo(guest, requestInfo.CardExternalIdType, requestInfo.CardExternalId, org, requestInfo.OrganizationExternalId, requestInfo);
		}

		// The guest's card state, and with an order its sums: the guest's discount per item, what the bonus wallet may pay and the bonus it earns.
		private JalneLioCardInfo CardInfo(Guest guest, JalneLioExternalIdType type, string externalId, Organization org, string organizationExternalId, JalneLioOrderInfo order)
		{
			var bonus = guest.Wallets[0];
			var info = new JalneLioCardInfo
			{
				CardExternalId = externalId, CardExternalIdType = type, OrganizationExternalId = organizationExternalId, CurrentBalance = bonus.Balance,
				BonusPercent = org.BonusPercent, RequiredChequeSum = org.RequiredChequeSum, MaxPaymentPercent = org.MaxPaymentPercent,
				MinBalanceForPayment = org.MinBalanceForPayment, AllowPaymentWithoutPhoto = org.AllowPaymentWithoutPhoto,
				UserData = new JalneLioUserData { LoginEntryId = guest.Id, FullName = (guest.Name + " " + guest.LastName).Trim(), HasPhoto = guest.Photo != null },
				DiscountInfo = guest.DiscountPercent == 0 ? null : new DiscountInfo { Name = "Guest discount", ThresholdName = guest.DiscountPercent + " %", Type = DiscountType.Percent, Ratio = guest.DiscountPercent },
				CurrentKeyword = guest.Flyer == null ? null : new JalneLioKeywordInfo { Keyword = guest.Flyer.Keyword, ExpirationDate = guest.Flyer.EndDate },
				CanEnterKeyword = guest.ActivatedKeyword == null
			};
			if (order == null)
				return info;
			if (info.DiscountInfo != null)
			{
				var campaign = new DiscountMarketingCampaign(info.DiscountInfo.Name);
				info.ProductDiscounts = new Dictionary<Guid, ProductDiscountInfo>();
				foreach (var item in order.Items ?? new JalneLioOrderItem[0])
				{
					var discount = Math.Round(item.Sum * guest.DiscountPercent / 100, 2);
					campaign.Operations.Add(new DiscountMarketingCampaignOperation(item.ProductName, discount, null) { Amount = item.Amount, ProductCode = item.ProductCode });
					info.ProductDiscounts[item.Id] = new ProductDiscountInfo { Discount = discount, Amount = item.Amount };
					campaign.TotalDiscount += discount;
				}
				info.DiscountMarketingCampaigns = new[] { campaign };
			}
			info.OrderSum = order.Sum;
			info.OrderSumToPay = order.Sum - (info.DiscountMarketingCampaigns?.Sum(c => c.TotalDiscount) ?? 0);
			info.MaxPaymentSum = info.PaymentSum = MaxPayment(org, bonus, info.OrderSumToPay);
			info.BonusSum = Bonus(org, info.OrderSumToPay);
			info.OrderId = order.OrderId != null && orders.TryGetValue(order.OrderId, out var kept) ? kept.Id : Guid.Empty;
			return info;
		}

		private static decimal MaxPayment(Organization org, UserWallet wallet, decimal orderSum)
		{
			return Math.Max(0, Math.Min(wallet.Balance - org.MinBalanceForPayment, orderSum * org.MaxPaymentPercent / 100));
		}

		private static decimal Bonus(Organization org, decimal orderSum)
		{
			return orderSum < org.RequiredChequeSum ? 0 : Math.Round(orderSum * org.BonusPercent / 100, 2);
		}

		private JalneLioOperationResult Operate(JalneLioOrderInfo orderInfo, Guest guest, string cardId, UserWallet wallet, decimal sum, Guid? transactionId, Organization org, [CallerMemberName] string operation = null)
		{
			var done = new Operation { Order = Keep(orderInfo, guest), Guest = guest, CardId = cardId, Wallet = wallet, Sum = sum, TransactionId = transactionId };
			wallet.Balance += sum;
			operations.Add(done);
			Console.WriteLine("{0} {1}: {2:+0.00;-0.00} on {3}, balance {4}", operation, orderInfo, sum, wallet.Wallet.Name, wallet.Balance);
			return new JalneLioOperationResult { OperationId = done.Id, CardExternalId = cardId, CurrentBalance = wallet.Balance, BonusPercent = org.BonusPercent, OperationSum = sum };
		}

		private void Unprocessed(Guid? transactionId)
		{
			if (transactionId != null && operations.Any(o => o.TransactionId == transactionId))
				throw Fault("Transaction " + transactionId + " is already processed", JalneLioFaultReason.TransactionAlreadyProcessed);
		}

		private List<Operation> Cancel(IEnumerable<Operation> toCancel, [CallerMemberName] string operation = null)
		{
			var found = toCancel.ToList();
			if (found.Count == 0)
				throw Fault("No operation to cancel", JalneLioFaultReason.Unknown);
			if (found.All(o => o.Cancelled))
				throw Fault("The operations are already cancelled", JalneLioFaultReason.TransactionAlreadyCancelled);
			var cancelled = found.Where(o => !o.Cancelled).ToList();
			foreach (var done in cancelled)
			{
				done.Wallet.Balance -= done.Sum;
				done.Cancelled = true;
				Console.WriteLine("{0} {1}: {2:+0.00;-0.00} undone on {3}, balance {4}", operation, done.Order?.Info, done.Sum, done.Wallet.Wallet.Name, done.Wallet.Balance);
			}
			return cancelled;
		}

		// Keeps the order under its id, bound to the guest whose card the request names.
		private Order Keep(JalneLioOrderInfo orderInfo, Guest guest = null)
		{
			if (orderInfo.OrderId == null)
				return null;
			if (!orders.TryGetValue(orderInfo.OrderId, out var order))
				orders.Add(orderInfo.OrderId, order = new Order());
			order.Info = orderInfo;
			if (guest != null && orderInfo is JalneLioRequestInfo card)
			{
				order.Guest = guest;
				order.CardType = card.CardExternalIdType;
				order.CardId = card.CardExternalId;
			}
			return order;
		}

		private Organization Org(string organizationExternalId)
		{
			if (organizationExternalId != null && organizations.TryGetValue(organizationExternalId, out var org))
				return org;
			throw Fault("Unknown organization " + organizationExternalId, JalneLioFaultReason.EitherOrganizationAndLegalEntityNotDefined);
		}

		private Guest Find(string externalId, JalneLioExternalIdType externalIdType, [CallerMemberName] string operation = null)
		{
			Enum.TryParse(externalIdType.ToString(), out UserSearchScope scope); // a long code has no scope, so nobody is found by it
			return Find(externalId, scope, operation).guest;
		}

		private (Guest guest, JalneLioExternalIdType type) Find(string externalId, UserSearchScope scope, [CallerMemberName] string operation = null)
		{
			var masked = externalId == null ? null : Util.MaskExternalId(externalId, scope);
			Console.WriteLine("{0} {1} by {2}", operation, masked, scope);
			foreach (UserSearchScope flag in Enum.GetValues(typeof(UserSearchScope)))
			{
				var key = ((JalneLioExternalIdType)Enum.Parse(typeof(JalneLioExternalIdType), flag.ToString()), externalId);
				if ((scope & flag) == 0 || externalId == null || !ids.TryGetValue(key, out var guest))
					continue;
				if (notActivated.Contains(key))
					throw Fault("The " + key.Item1 + " " + Util.MaskExternalId(externalId, key.Item1) + " is not activated", JalneLioFaultReason.JalneLioNotActivated);
				return (guest, key.Item1);
			}
			throw Fault("No guest found by " + scope + " " + masked,
				(scope & UserSearchScope.MagnetCard) != 0 ? JalneLioFaultReason.UserNotFoundByCardNumber
				: (scope & UserSearchScope.Phone) != 0 ? JalneLioFaultReason.UserNotFoundByPhone : JalneLioFaultReason.Unknown);
		}

		private static UserWallet WalletOf(Guest guest, JalneLioRequestInfo requestInfo)
		{
			return guest.Wallets.FirstOrDefault(w => requestInfo.WalletId != Guid.Empty ? w.Wallet.Id == requestInfo.WalletId : w.Wallet.Name == (requestInfo.PaymentTypeCode ?? guest.Wallets[0].Wallet.Name))
				?? throw Fault("Unknown wallet " + requestInfo.PaymentTypeCode + " " + requestInfo.WalletId, JalneLioFaultReason.Unknown);
		}

		private Guest AddGuest(string phone, Guid id, string name, string lastName)
		{
			var guest = new Guest { Id = id, Phone = phone, Name = name, LastName = lastName, Wallets = wallets.Select(w => new UserWallet { Id = Guid.NewGuid(), Wallet = w }).ToArray() };
			ids[(JalneLioExternalIdType.Phone, phone)] = guest;
			ids[(JalneLioExternalIdType.Id, id.ToString())] = guest;
			return guest;
		}

		private static FaultException<JalneLioServiceFault> Fault(string message, JalneLioFaultReason reason)
		{
			Console.WriteLine("Fault {0}: {1}", reason, message);
			return new FaultException<JalneLioServiceFault>(new JalneLioServiceFault(message) { FaultReason = reason }, message);
		}
	}
}
