/*
 * Converts Torg29 report rows into ModelTradeReport print models. Each entry in Containers pairs a
 * list of rows with report properties. The period and the income, outcome, start and end sums are
 * copied straight from the properties, and each row becomes a ModelTradeReportItem. Rows are
 * either document-level records carrying names and document totals, or goods records carrying a
 * product with quantities, cost and Nds figures.
 */
using System;
using System.Collections.Generic;
using Brarovo.Common.Collections;
using Brarovo.Common.Models.Records;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Models.Reports.Trade;
using ModelDocumentType = Brarovo.UI.PrintTemplates.Models.Reports.Trade.ModelTradeReportItem.DocumentInfo.DocumentType;
using Brarovo.UI.PrintTemplates.Core.Converter;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    /*
	Провайдер данных для генерации объекта отчета с перемещениями(торг29).
    */
    public class TradeReportDataProvider : TemplateDataProvider<Torg29RecordBase, TradeReportProperties>
    {
        /// <summary>
        /// Parameterless form passes no rows and no properties to the base.
        /// </summary>
        public TradeReportDataProvider() : this(null, null)
        {
        }

        public TradeReportDataProvider(
            List<Torg29RecordBase> items, TradeReportProperties properties) : base(items, properties)
        {
            
        }

        #region ITemplateDataProvider Members

        public override List<PrintTemplates.Models.Common.IModelTemplate> ConvertToModels()
        {
            var results = new List<PrintTemplates.Models.Common.IModelTemplate>();

            foreach (var container in Containers)
            {
                var result = new ModelTradeReport();

                List<Torg29RecordBase> itemCollection = container.Key;
                TradeReportProperties propertiesCollection = container.Value;

                result.Properties.DateFrom = propertiesCollection.DateFrom;
                result.Properties.DateTo = propertiesCollection.DateTo;

                result.Properties.IncomeSum = propertiesCollection.IncomeSum;
                result.Properties.OutcomeSum = propertiesCollection.OutcomeSum;

                result.Properties.StartSum = propertiesCollection.StartSum;
                result.Properties.EndSum = propertiesCollection.EndSum;

                //Добавляем продукты
                foreach (var item in itemCollection)
                {
                    // The department used for product conversion follows the movement direction:
                    // the receiving store for income rows and the sending store otherwise. If the
                    // chosen store is null, the department is null.
                    DepartmentEntity dep = item.IsIncome ? item.IncomeStore?.GetDepartmentEntity() : item.OutgoneStore?.GetDepartmentEntity();

                    // HasProceeds is true only for sales documents and outgoing invoices; every
                    // other document type gets false.
                    var itemResult = new ModelTradeReportItem()
                    {   
                        IsIncome = item.IsIncome,
                        Document = new ModelTradeReportItem.DocumentInfo
                        {
                             Comment = item.DocumentComment,
                             Date = item.DocumentDate,
                             Num = item.DocumentNumber,
                             IncomeNum = item.IncomingDocumentNumber,
                             Type = item.DocumentType.ToModelDocumentType()
                        },
                        HasProceeds = DocumentType.SALES_DOCUMENT.Equals(item.DocumentType) ||
                                    DocumentType.OUTGOING_INVOICE.Equals(item.DocumentType),
                        RevenueAccount = item.RevenueAccount.ToModelAccount(),
                        ExpenseAccount = item.ExpenseAccount.ToModelAccount(),
                        TransactionType = item.TransactionType.ToModelTransactionType(),
                        IncomeStore = item.IncomeStore.ToModelStore(),
                        OutgoneStore = item.OutgoneStore.ToModelStore()
                    };

                    // Document-level rows fill names and the goods, container and document sums,
                    // leaving the product and quantity fields unset.
                    if (item is Torg29Record)
                    {
                        var torg29Record = item as Torg29Record;

                        itemResult.Name = torg29Record.Name;
                        itemResult.ReportName = torg29Record.ReportName;

                        itemResult.ProductSum = torg29Record.GoodsSumm;
                        itemResult.ContainerSum = torg29Record.ContainerSumm;

                        itemResult.DocumentSum = torg29Record.DocumentSum;
                    }
                    else
                    {
                        // Any row that is not a Torg29Record is cast to Torg29GoodsRecord, so a
                        // row of any other subtype throws InvalidCastException here.
                        var goods = (Torg29GoodsRecord)item;
                        // Products are always shown in their nomenclature's default size, together
                        // with the department chosen above.
                        var size = goods.Nomenclature.DefaultSize;

                        itemResult.Product = goods.Nomenclature.ToModelProduct(size, dep);
                        itemResult.AmountInMeasureUnit = goods.AmountInMeasureUnit;
                        itemResult.CostPricePerUnit = goods.CostPricePerUnit;
                        itemResult.CostPrice = goods.CostPrice;
                        itemResult.CostPriceWithoutNds = goods.CostPriceWithoutNDS;
                        itemResult.NdsSum = goods.NDSSum;
                        itemResult.NdsPercent = goods.NDSPercent;
                    }

                    result.Items.Add(itemResult);
                }

                results.Add(result);
            }

            return results;
        }
        #endregion
    }
}
