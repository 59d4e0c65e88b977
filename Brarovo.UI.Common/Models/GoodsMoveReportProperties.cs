using System;
using System.Collections.Generic;
using Brarovo.Data;

namespace Brarovo.UI.Common.Models
{
    /// <summary>
    /// What the goods move report is made for: a period, a product category (or all) and stores.
    /// </summary>
    public class GoodsMoveReportProperties
    {
        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public ProductCategory Category { get; set; }

        public IEnumerable<Store> Stores { get; set; }
    }
}
