using Brarovo.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Генерируемый код. Implementation of <see cref="IDeliveryStopListService"/>.
    /// </summary>
    internal class DeliveryStopListService : IDeliveryStopListService
    {
        /* Constructor */

        internal DeliveryStopListService()
        {
        }
    }
} // namespace Brarovo.Data
