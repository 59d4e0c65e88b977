using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Exceptions;

[DataContract(Name = "JalneLioFaultReason", Namespace = "Brarovo.Card.Presentation.JalneLio")]
public enum JalneLioFaultReason
{
	/// <summary>
	/// По неизвестной причине
	/// </summary>
	[EnumMember] Unknown,

	/// <summary>
	/// Невозможно определить юзера, т.к. он заблокирован
	/// </summary>
	[EnumMember] UserBlocked,

	/// <summary>
	/// У юзера нет разрешения на список юрлиц
	/// </summary>
	[EnumMember] NoPermissionForLegalEntity,

	/// <summary>
	/// В ресторане закончились внешние id
	/// </summary>
	[EnumMember] NoExternalIdsLeft,

	/// <summary>
	/// Старая транзакция последней операции уже совершена одним фронт-клиентом 
	/// </summary>
	[EnumMember] TransactionAlreadyProcessed,

	/// <summary>
	/// Операция уже была отменена одним фронт-клиентом
	/// </summary>
	[EnumMember] TransactionAlreadyCancelled,

	/// <summary>
	/// У официанта нет разрешения на обработку операций jalneLio
	/// </summary>
	[EnumMember] NoBraratroOperatorPermission = 7,

	/// <summary>
	/// Карта не активирована
	/// </summary>
	[EnumMember] JalneLioNotActivated,

	/// <summary>
	/// Баланс карты столь незначителен, что заблокирован на счете карты по маркетинговым причинам (баланс ниже определенного порога, когда нельзя никуда потратить ни на одно следующее блюдо)
	/// </summary>
	[EnumMember] JalneLioBlockedBalanceTooLow,

	/// <summary>
	/// При попытке изменения логина не был определен логин или пароль
	/// </summary>
	[EnumMember] LoginOrPasswordNotSpecified,

	/// <summary>
	/// Неверно указан логин или пароль
	/// </summary>
	[EnumMember] WrongLoginOrPassword,

	/// <summary>
	/// Двойная регистрация логина в системе
	/// </summary>
	[EnumMember] LoginReserved,

	/// <summary>
	/// Двойная регистрация телефона в системе
	/// </summary>
	[EnumMember] PhoneReserved,

	/// <summary>
	/// Истек срок действия запроса на изменения пароля
	/// </summary>
	[EnumMember] PasswordChangeRequestExpired,

	/// <summary>
	/// Неправильный id запроса на изменение пароля
	/// </summary>
	[EnumMember] WrongPasswordChangeRequestId,

	[EnumMember] EitherOrganizationAndLegalEntityNotDefined,

	/// <summary>
	/// Запрос на регистрацию нового пользователя не найден
	/// </summary>
	[EnumMember] NewUserRegistrationRequestNotFound,

	/// <summary>
	/// Пароль из запроса на регистрацию нового юзера не совпадает с ожидаемым
	/// </summary>
	[EnumMember] NewUserRegistrationRequestPasswordNotMatch,

	/// <summary>
	/// Зарезервированный код карты
	/// </summary>
	[EnumMember] CardTrackReserved,

	/// <summary>
	/// Некорректная сумма регистрируемого платежа (0 или отрицательная)
	/// </summary>
	[EnumMember] InvalidOperationSum,

	/// <summary>
	/// Пользователь заказа не определен, либо пользователь заказа совпадает с основным пользователем карты, с которой идет работа
	/// </summary>
	[EnumMember] WrongOrderUser,

	/// <summary>
	/// Сумма всех скидок и подарков провышает сумму заказа. Т.е. в результате начисления всех бонусов итоговая сумма заказа к оплате будет отрицательная
	/// </summary>
	[EnumMember] JalneLioOrderSumTooLow,

	/// <summary>
	/// У юзера, получившего или запрашивающего промо-код не осталось этих кодов
	/// </summary>
	[EnumMember] NoPromoCodesLeft,

	/// <summary>
	/// Промо-код не найден, как доступный
	/// </summary>
	[EnumMember] PromoCodeNotFound,

	/// <summary>
	/// Неправильный формат промо-кода
	/// </summary>
	[EnumMember] WrongPromoCodeFormat,

	/// <summary>
	/// Передаваемый промо-код уже прикреплен к другому пользователю
	/// </summary>
	[EnumMember] PromoCodeBelongsToAnotherUser,

	/// <summary>
	/// Суммарная стоимость выдаваемых в подарок товаров превышает сумму заказа, т.е. в результате начисления бонусов итоговая сумма оплаты будет меньше нуля
	/// </summary>
	[EnumMember] FreeProductsSumIsHigherThanOrderSum,

	/// <summary>
	/// Недостаточное количество денег на карте, т.е. списываемая сумма (частичной оплаты) выше максимальной допустимой суммы
	/// </summary>
	[EnumMember] PaymentSumIsHigherThanMaximum,

	/// <summary>
	/// Превышено количество использований промо-кода либо акции на фронте
	/// </summary>
	[EnumMember] UsagesCountExceeded,

	/// <summary>
	/// Недостаточное количество денег на карте для возможности списания
	/// </summary>
	[EnumMember] JalneLioBalanceTooLow,

	/// <summary>
	/// Карты, прикрепленные к заказу, не относятся к выбранному пользователю
	/// </summary>
	[EnumMember] CardsIssueNotRelatedToUser,

	/// <summary>
	/// Не удается найти пользователя по номеру телефона
	/// </summary>
	[EnumMember] UserNotFoundByPhone,

	/// <summary>
	/// Не удается найти пользователя по кодам карты
	/// </summary>
	[EnumMember] UserNotFoundByTrack,
	
	/// <summary>
	/// Карта с баланом меньше CardIssueLevel не может быть привязана к заказу
	/// </summary>
	[EnumMember] UserBalanceLessThanCardIssueLevel,

	/// <summary>
	/// Промо-код, действительный по POS'у, свеже получен клиентом, но пришедший с POS'а заказ не был успешно прочитан. Результат процессинга промо-кода будет корректен после получения заказа
	/// </summary>
	[EnumMember] PromoCodeReservedForPosButOrderInfoIsNotYetReceived,

	/// <summary>
	/// Не удается найти пользователя по номеру карты
	/// </summary>
	[EnumMember] UserNotFoundByCardNumber,

	[EnumMember] UnbindUser,

	/// <summary>
	/// Ошибка нарушения условий оплаты
	/// </summary>
	[EnumMember] NotFulfilledTheTermsOfPaymentException,
	
	/// <summary>
	/// Ошибка при изменении телефона
	/// </summary>
	[EnumMember] FailedChangePhone,
	/// <summary>
	/// Привышен лимит разрешенных оплат кредитной картой для пользователя
	/// </summary>
	[EnumMember] CreditCardPaymentLimit,

	/// <summary>
	/// Код карты интерпретировался как внешний код карты, но не был распознан, как один из существующих внешних кодов
	/// </summary>
	[EnumMember] IncorrectBarcode,

	/// <summary>
	/// На операции штриход-кодами запрещены
	/// </summary>
	[EnumMember] BarcodeOperationsBanned,

	/// <summary>
	/// Вызывается сервер, который не поддерживает вызов этого клиента
	/// </summary>
	[EnumMember] NotSupporetedFrontVersion = 50,
	
	/// <summary>
	/// Попытка использовать функционал питания сотрудников без активации этого функционала
	/// </summary>
	[EnumMember] IncorrectCorporationNutritionSettings = 51,
}
