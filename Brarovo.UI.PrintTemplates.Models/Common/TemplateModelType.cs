using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Common
{
    /// <summary>
    /// The kinds of print models; a template is made for one or more of them.
    /// </summary>
    public enum TemplateModelType
    {
        [Description("Внутреннее перемещение")]
        InternalTransfer,

        [Description("Акт разбора")]
        Disassemble,

        [Description("Акт приготовления")]
        Production,

        [Description("Акт переработки")]
        Transformation,

        [Description("Акт списания")]
        Writeoff,

        [Description("Инвентаризация")]
        Inventory,

        [Description("Акт реализации")]
        SalesInvoice,

        [Description("Приходная накладная")]
        IncomingInvoice,

        [Description("Расходная накладная")]
        OutgoingInvoice,

        [Description("Возвратная накладная от покупателя")]
        IncomingReturnedInvoice,

        [Description("Возвратная накладная поставщику")]
        ReturnedInvoice,

        [Description("Ценник")]
        PriceTag,

        [Description("Отчет о движении товара")]
        GoodsMoveReport,

        [Description("Отчет по меню")]
        MenuReport,

        [Description("Товарный отчет (ТОРГ-29)")]
        TradeReport,

        [Description("Технологическая карта")]
        AssemblyChart,

        [Description("Элемент номенклатуры")]
        NomenclatureItem,

        [Description("Отчет по номенклатуре")]
        NomenclatureReport
    }
}
