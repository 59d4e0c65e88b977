/*
 * Contract for stored print template packages: saving, deleting, restoring, renaming and listing
 * them, plus checking whether a package name is present; the change operations report their
 * outcome as a bool.
 */
using System.Collections.Generic;

namespace Brarovo.UI.PrintTemplates.Core.Interfaces
{
    /// <summary>
    /// Интерфейс репозитория
    /// В репозитории осуществляется хранение шаблонов
    /// </summary>
    public interface ITemplateRepository
    {
        bool Save(TemplatePackage package);

        bool Delete(TemplatePackage package);
        
        bool Restore(TemplatePackage package);

        bool Rename(TemplatePackage package, string newName);

        List<TemplatePackage> LoadAll();

        bool IsPresent(string packageName);
    }
}
