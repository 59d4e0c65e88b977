namespace Brarovo.Data
{
    using Brarovo.Framework.Data;
    
    
    /// <summary>
    /// Архив - состояние блюда в заказе доставки
    /// </summary>
    [DataClass("DeliveryOrderItemStatus")]
    public enum DeliveryOrderItemStatus
    {
        ADDED = 0,
        
        PRINTED_NOT_COOKING = 1,
        
        COOKING_STARTED = 2,
        
        COOKING_COMPLETED = 3,
        
        SERVED = 4,
    }
}
