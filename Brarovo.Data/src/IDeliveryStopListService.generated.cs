namespace Brarovo.Data
{
    /// <summary>
    /// Стоп-лист доставки (у сервиса нет методов)
    /// </summary>
    public interface IDeliveryStopListService
    {
    }
}
