using System;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Core.Interfaces
{
    /// <summary>
    /// Интерфейс для получения остатков покупателей для шаблонов печати.
    /// </summary>
    public interface IBuyersBalances
    {
        decimal GetBuyerBalance(User buyer, DateTime date);

        void UpdateBalances();
    }
}
