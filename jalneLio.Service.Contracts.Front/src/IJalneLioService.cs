/*
 * WCF service contract through which clients authorize users, request promo codes and activate
 * keywords, pay or cancel payments, add bonuses, refill balances and register or update orders.
 * Sessions are allowed but not required. Each method marked OperationContract declares
 * JalneLioServiceFault, so failures reach WCF clients as typed faults. Operations marked
 * TransactionFlow Allowed join a transaction flowed by the client when one arrives.
 */
using System;
using System.ServiceModel;
using jalneLio.Service.Contracts.Front.Data;
using jalneLio.Service.Contracts.Front.Data.Guests;
using jalneLio.Service.Contracts.Front.Exceptions;

namespace jalneLio.Service.Contracts.Front
{
	[ServiceContract(SessionMode = SessionMode.Allowed)]
	public interface IJalneLioService
	{
		/// <summary>
		/// This operation takes the whole order info rather than a request info, as
		/// RegisterPaidOrder and UpdateOrder also do.
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		PromoCodeRequestResult RequestPromoCodeForOrder(JalneLioOrderInfo orderInfo);

		/// <summary>
		/// Оставлен для совместимости. Новый метод AuthorizeUserFromTerminal или AuthorizePaymentFromTerminal. Удалить, когда все клиенты обновятся на версию не ниже 3.8.5
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		[Obsolete("Оставлен для совместимости. Новый метод AuthorizeUserFromTerminal или AuthorizePaymentFromTerminal. Удалить, когда все клиенты обновятся на версию не ниже 3.8.5")]
		JalneLioCardInfo AuthorizeUser(string externalId, UserSearchScope userSearchScope, string organizationExternalId);
		
		/// <summary>
		/// This terminal variant takes one JalneLioRequestInfo instead of the separate parameters
		/// that AuthorizeUserFromTerminal takes.
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		JalneLioCardInfo AuthorizePaymentFromTerminal(
			JalneLioRequestInfo orderInfo);

		/// <summary>
		/// It adds a terminal id and an operator name to the parameters of the obsolete
		/// AuthorizeUser. UserSearchScope is a Flags value, so one call can search several id kinds
		/// at once, e.g. Phone | Barcode = 9.
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		JalneLioCardInfo AuthorizeUserFromTerminal(
			string externalId,
			UserSearchScope userSearchScope,
			string organizationExternalId,
			Guid terminalId,
			string operatorName);

		/// <summary>
		/// Here the id kind is a single JalneLioExternalIdType, not a combinable UserSearchScope
		/// flag.
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		Data.PromoActions.KeywordActivationResult TryActivateKeyword(string externalId, JalneLioExternalIdType externalIdType, JalneLioOrderInfo orderInfo, string paymentCode);

		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		JalneLioUserPhoto GetUserPhoto(string externalId, JalneLioExternalIdType externalIdType, string organizationExternalId);

		/// <summary>
		/// Pay, AddBonus and RefillBalance all take a JalneLioRequestInfo and return a
		/// JalneLioOperationResult, so one request shape serves all three.
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		JalneLioOperationResult Pay(JalneLioRequestInfo requestInfo);

		/// <summary>
		/// It returns void, so a failed cancel is reported only through a fault, never through a
		/// result value.
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		void CancelPayment(JalneLioRequestInfo requestInfo);

		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		JalneLioOperationResult AddBonus(JalneLioRequestInfo requestInfo);

		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		JalneLioOperationResult RefillBalance(JalneLioRequestInfo requestInfo);

		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		JalneLioOperationResult RegisterPaidOrder(JalneLioOrderInfo orderInfo);

		/// <summary>
		/// This is the only operation that declares a second fault type,
		/// JalneLioServiceCardIssueLevelFault, so callers handling its failures need both.
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		[FaultContract(typeof(JalneLioServiceCardIssueLevelFault))]
		void BindExternalId(JalneLioExternalIdBindingRequest bindingRequest);

		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		void UnbindExternalId(JalneLioUnbindOrderRequestInfo requestInfo);

		/// <summary>
		/// It takes only the activation code, with no organization or terminal parameter.
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		void ActivateExternalId(string activationCode); 

		/// <summary>
		/// Abort returns a JalneLioOperationResult, unlike the void CancelPayment.
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		JalneLioOperationResult Abort(JalneLioAbortRequestInfo requestInfo);

		/// <summary>
		/// This contract-level ping takes a request payload and gets a bool reply. It is separate
		/// from IPingService.Ping, which is one-way.
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		bool Ping(JalneLioPingRequestInfo requestInfo);

		/// <summary>
		/// Obsolete operations stay in the contract, because removing them would break clients
		/// whose proxies still call them. Any caller compiled against them gets a compiler warning.
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		[Obsolete("Удалено в версии 2015.09.29")]
		void RegisterOrderDividedByCashRegisters(OrderDividedByCashRegistersInfo order);

		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		[Obsolete("Функционал удален, начиная с RMS 4.0. Метод всегда возврашает пустой список.")]
		JalneLioOrderMobilePaymentInfo[] GetMobilePaymentsForCurrentOrders(string organizationExternalId, DateTime since);

		/// <summary>
		/// It returns card info, as GetDiscount does, rather than an operation result.
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		JalneLioCardInfo UpdateOrder(JalneLioOrderInfo orderInfo);

		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		JalneLioCardInfo GetDiscount(JalneLioRequestInfo requestInfo);

		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		JalneLioMaxPaymentResult AssertMaximumPaymentSumForUser(JalneLioMaxPaymentRequest request);

		/// <summary>
		/// Метод последний раз вызывался 01.08.2018, если и дальше вызовов не будет, то метод нужно удалить
		/// </summary>
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[FaultContract(typeof(JalneLioServiceFault))]
		[Obsolete("Метод последний раз вызывался 01.08.2018, если и дальше вызовов не будет, то метод нужно удалить")]
		JalneLioPublicAndPrivateGuestInfo GetPublicAndPrivateGuestInfo(string externalId, JalneLioExternalIdType externalIdType, string organizationExternalId);

		/// <summary>
		/// This operation and the ones below carry no TransactionFlow attribute, so WCF's default
		/// NotAllowed applies and a client transaction does not flow into them.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(JalneLioServiceFault))]
		FrontSettings GetFrontSettings(string organizationExternalId);

		[OperationContract]
		[FaultContract(typeof(JalneLioServiceFault))]
		[Obsolete("Выпилено 2017.06.22, т.к. это все не нужно")]
		void UploadFrontSelfDiagnosticInfoData(FrontSelfDiagnosticInfo data);

		/// <summary>
		/// It uses the Flags UserSearchScope, so one call can look up wallets by several id kinds,
		/// e.g. Phone | MagnetCard = 3.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(JalneLioServiceFault))]
		UserWallet[] GetUserWallets(string externalId, UserSearchScope userSearchScope, string organizationExternalId);

        [OperationContract]
        [FaultContract(typeof(JalneLioServiceFault))]
        DeliverySettings GetDeliverySettings(string organizationExternalId);
        
		[OperationContract]
		[FaultContract(typeof(JalneLioServiceFault))]
		CreateUserResult GetOrCreateUser(string organizationExternalId, CreateUserRequest userInfo);

		/// <summary>
		/// It takes a batch of events in one call and returns a single SendPosEventsResult.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(JalneLioServiceFault))]
		SendPosEventsResult LogEvents(PosEvent[] posEvents);

		/// <summary>
		/// Создает заказ доставки из сайта
		/// </summary>
		void CreateOrderForDeliveryFromSiteWorkflow(JalneLioOrderInfo orderInfo);
	}
}
