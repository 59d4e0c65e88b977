using System;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Models.Reports
{
    /// <summary>
    /// A price tag to print: a product's size and its price.
    /// </summary>
    public interface IPriceTagRecord
    {
        Product Product { get; }

        ProductSize ProductSize { get; }

        decimal? Price { get; }
    }

    /// <summary>
    /// Whose price tags are printed, and for what day.
    /// </summary>
    public interface IPriceTagProperties
    {
        DepartmentEntity DepartmentEntity { get; }

        DateTime Date { get; }

        JurPerson JurPerson { get; }
    }
}
