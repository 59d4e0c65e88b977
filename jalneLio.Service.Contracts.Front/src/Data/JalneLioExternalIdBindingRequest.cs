/*
 * Request that binds an external identifier to a phone number, optionally with a card number and
 * an organization. The phone, the external id and its type are required. ToString prints the phone
 * and organization as given, but passes the external id through Util.Mask.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    [DataContract(Name = "JalneLioExternalIdBindingRequest", Namespace = "Brarovo.Card.Presentation.DTO")]
    public class JalneLioExternalIdBindingRequest
    {
        // Данная форма номера является основной для jalneLio. Если по данному номеру пользователь не найден, 
        // в дальнейших запросах (getBalance, payment, reserve) будет создан новый логин с таким номером.
        [DataMember(IsRequired = true)]
        public string PhoneNumber { get; set; }

        // Номер карты. Не используется для ресторанов с включенным стоп-листом (Неизвестный идентификатор будет трактоваться как Карта).
        [DataMember(IsRequired = false)]
        public string CardNumber { get; set; }
        
        // Идентификатор. Строковое представление (с помощью ToString(), без каких-либо спец. форматов) GUID'a.
        [DataMember(IsRequired = true)]
        public string ExternalId { get; set; }

         // Организация для которой выполняется операция
        [DataMember(IsRequired = false)]
        public string OrganizationExternalId { get; set; }

        // Тип идентификатора. Если CardNumberBarcode - Преобразовывается в карту, если Phone - В логин
        [DataMember(IsRequired = true)]
        public JalneLioExternalIdType ExternalIdType { get; set; }

        public override string ToString()
        {
            // Util.Mask throws ArgumentNullException for a null ExternalId, so ToString requires
            // it to be set. A 36-character GUID string shows its first and last four characters
            // with 28 asterisks between them.
            return string.Format("phone:{0},externalId:{1},idType:{2},orgId:{3}", PhoneNumber,Util.Mask(ExternalId), ExternalIdType, OrganizationExternalId);
        }
    }
}
