using System;
using System.Collections.Generic;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Core.Interfaces;

namespace Brarovo.UI.PrintTemplates.Core
{
    /// <summary>
    /// The buyers' balances that the server gives for a day, kept until they are updated.
    /// </summary>
    public class BuyersBalances : IBuyersBalances
    {
        private readonly Dictionary<DateTime, Dictionary<Guid, decimal>> balances = new Dictionary<DateTime, Dictionary<Guid, decimal>>();

        public decimal GetBuyerBalance(User buyer, DateTime date)
        {
            if (buyer == null)
            {
                return 0;
            }
            Dictionary<Guid, decimal> ofDay;
            if (!balances.TryGetValue(date.Date, out ofDay))
            {
                ofDay = ServiceClientFactory.DocumentService.GetBuyersBalances(date).CallSync();
                balances[date.Date] = ofDay;
            }
            return ofDay.GetOrDefault(buyer.Id);
        }

        public void UpdateBalances()
        {
            balances.Clear();
        }
    }
}
