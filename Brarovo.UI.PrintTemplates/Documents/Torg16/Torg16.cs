using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Data.WriteOff;
using Brarovo.UI.PrintTemplates.Documents.Report;

namespace Brarovo.UI.PrintTemplates.Documents.Torg16
{
    /// <summary>
    /// The TORG-16 acts (goods written off).
    /// </summary>
    public class Torg16MultiReportFactory : MultiReportFactory<WriteOffTemplateProperties, WriteOffTemplateItem>
    {
        public Torg16MultiReportFactory(SortedDictionary<WriteOffTemplateProperties, IEnumerable<WriteOffTemplateItem>> data)
            : base("TORG-16", data,
                "TORG-16 act {Properties.Number} {Properties.Date}{Properties.Period}",
                "Stores: {Properties.StoreNames}",
                "Account: {Properties.AccountCode} {Properties.Account}",
                "Comment: {Properties.Comment}",
                "N | Code | Product | Unit | Amount | Cost of one | Cost",
                "{Items.Number} | {Items.ProductCode} | {Items.ProductName} | {Items.ProductUnit} | {Items.Amount} | {Items.CostOne} | {Items.CostWhole}",
                "Total at cost: {Properties.SumInWords}")
        {
        }
    }
}
