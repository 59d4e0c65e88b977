namespace Brarovo.Data
{
    using Brarovo.Framework.Data;
    
    
    /// <summary>
    /// Тип внешнего идентификатора клиента (телефон, магнитная карта, штрих-код)
    /// </summary>
    [DataClass("JalneLioExternalIdType")]
    public enum JalneLioExternalIdType
    {
        /// <summary>
        /// Телефон
        /// </summary>
        PHONE = 0,
        
        /// <summary>
        /// Магнитная карта
        /// </summary>
        MAGNET_CARD = 1,
        
        /// <summary>
        /// Штрих-код
        /// </summary>
        BARCODE = 2,
        
        /// <summary>
        /// Идентификатор
        /// </summary>
        ID = 3,
    }
    
    /// <summary>
    /// Сфера поиска в midaRex
    /// </summary>
    [DataClass("MidaRex1SearchScope")]
    public enum MidaRex1SearchScope
    {
        /// <summary>
        /// Поиск по номеру телефона
        /// </summary>
        PHONE = 0,
        
        /// <summary>
        /// Поиск по номеру карты
        /// </summary>
        CARD_NUMBER = 1,
        
        /// <summary>
        /// Поиск по треку карты
        /// </summary>
        CARD_TRACK = 2,
        
        /// <summary>
        /// Поиск по id токена
        /// </summary>
        PAYMENT_TOKEN = 3,
        
        /// <summary>
        /// Поиск по email
        /// </summary>
        EMAIL = 4,
    }
}
