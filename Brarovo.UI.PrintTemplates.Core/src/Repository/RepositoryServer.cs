/*
 * Keeps template packages as TemplateReportItem entities on the server. Reads go through
 * EntityManager.INSTANCE.GetAll, and writes go through TemplateReportService calls run by an
 * AsyncCallHelper tied to ParentControl. After a successful write, the server's Id, modification
 * stamp and modifying user are copied back into the local TemplatePackage, so the caller's object
 * matches the server record. Every lookup is by Guid against the full item list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Core.Repository
{
    public class RepositoryServer : ITemplateRepository
    {
        public RepositoryServer(Control parentControl)
        {
            ParentControl = parentControl;
        }

        /// <summary>
        /// Passed to every AsyncCallHelper that runs a service call.
        /// </summary>
        public Control ParentControl { get; private set; }

        public bool Save(TemplatePackage package)
        {
            // A package whose Guid is not found on the server is treated as new.
            var serverItem = GetServerPackage(package.Guid);
            bool result;
            if (serverItem != null)
            {
                serverItem.Name = new LocalizableValue(package.Name);
                serverItem.Version = package.Version;
                // Each model's Type is mapped through TemplateModelTypes.Types to the server's
                // model type. Update and create build this list the same way.
                serverItem.ModelTypes = package.Models.Select(x => TemplateModelTypes.Types[x.Type]).ToList();
                serverItem.Data = package.Data;
                result = Update(serverItem);
            }
            else
            {
                // A new item gets a fresh Guid, not the package's own. The package only takes the
                // server Id after the item has been read back.
                serverItem = new TemplateReportItem(
                    Guid.NewGuid(),
                    new LocalizableValue(package.Name),
                    package.Data,
                    package.Version);
                serverItem.ModelTypes = package.Models.Select(x => TemplateModelTypes.Types[x.Type]).ToList();
                result = Create(serverItem);
                if (result)
                {
                    // Reads the item back to confirm it is visible and to obtain the server-side
                    // Modified and UserModify values for UpdateModifyInfo. If it is not found,
                    // Save returns false.
                    serverItem = GetServerPackage(serverItem.Id);
                    result = serverItem != null;
                }
            }
            if (result)
            {
                package.Guid = serverItem.Id;
                UpdateModifyInfo(package, serverItem);
            }
            return result;
        }

        /// <summary>
        /// An unknown Guid returns false without calling the service. The local Deleted flag
        /// changes only after the server call succeeds.
        /// </summary>
        public bool Delete(TemplatePackage package)
        {
            var serverItem = GetServerPackage(package.Guid);
            if (serverItem == null)
            {
                return false;
            }
            var result = SetDelete(serverItem, true);
            if (result)
            {
                package.Deleted = true;
                UpdateModifyInfo(package, serverItem);
            }
            return result;
        }

        /// <summary>
        /// Mirrors Delete with the flag cleared.
        /// </summary>
        public bool Restore(TemplatePackage package)
        {
            var serverPackage = GetServerPackage(package.Guid);
            if (serverPackage == null)
            {
                return false;
            }
            var result = SetDelete(serverPackage, false);
            if (result)
            {
                package.Deleted = false;
                UpdateModifyInfo(package, serverPackage);
            }
            return result;
        }

        /// <summary>
        /// The new name is sent as it is, with no check for empty or unchanged values. The local
        /// name changes only if the update succeeds.
        /// </summary>
        public bool Rename(TemplatePackage package, string newName)
        {
            var serverPackage = GetServerPackage(package.Guid);
            if (serverPackage == null)
            {
                return false;
            }
            serverPackage.Name = new LocalizableValue(newName);
            var updated = Update(serverPackage);
            if (updated)
            {
                package.Name = newName;
                UpdateModifyInfo(package, serverPackage);
            }
            return updated;
        }
        
        public List<TemplatePackage> LoadAll()
        {
            // Includes deleted items. The local package's Deleted flag is taken from the server.
            return GetServerPackages().Select(ServerPackageToTemplatePackage).ToList();
        }

        /// <summary>
        /// Ignores deleted items and compares with NameLocal, so a deleted package's name counts as
        /// free.
        /// </summary>
        public bool IsPresent(string packageName)
        {
            var serverData = GetServerPackages();
            return
                serverData.FirstOrDefault(x => !x.Deleted && x.NameLocal == packageName) != null;
        }

        /// <summary>
        /// The user fields are first reset to Guid.Empty and an empty string, so an item with no
        /// UserModify does not keep a previous user.
        /// </summary>
        void UpdateModifyInfo(TemplatePackage package, TemplateReportItem serverPackage)
        {
            package.Modify.Stamp = serverPackage.Modified;
            package.Modify.UserGuid = Guid.Empty;
            package.Modify.UserName = string.Empty;
            if (serverPackage.UserModify != null)
            {
                package.Modify.UserGuid = serverPackage.UserModify.Id;
                package.Modify.UserName = serverPackage.UserModify.NameLocal;
            }
        }

        TemplatePackage ServerPackageToTemplatePackage(TemplateReportItem serverPackage)
        {
            var package = new TemplatePackage
            {
                Guid = serverPackage.Id,
                Name = serverPackage.NameLocal,
                Data = serverPackage.Data,
                Version = serverPackage.Version,
                Deleted = serverPackage.Deleted
            };
            UpdateModifyInfo(package, serverPackage);

            var models = new List<BaseModelInfo>();
            // Each server model type is mapped back through GetTypeByModelType, keeping the
            // version stored on the server.
            foreach (var serverModel in serverPackage.ModelTypes)
            {
                var model = new BaseModelInfo(TemplateModelTypes.GetTypeByModelType(serverModel), serverModel.Version);
                models.Add(model);
            }
            package.Models = models;
            return package;
        }

        /// <summary>
        /// Create, Update and SetDelete share one pattern: build the service call, run it through a
        /// helper bound to ParentControl, and return whether the call succeeded.
        /// </summary>
        bool Create(TemplateReportItem item)
        {
            var methodCall = ServiceClientFactory.TemplateReportService.CreateTemplateReportItem(new ByValue<TemplateReportItem>(item));
            var callHelper = new AsyncCallHelper<object>(ParentControl);
            if (callHelper.Call(methodCall))
            {
                return true;
            }
            return false;
        }

        bool Update(TemplateReportItem item)
        {
            var methodCall = ServiceClientFactory.TemplateReportService.UpdateTemplateReportItem(new ByValue<TemplateReportItem>(item));
            var callHelper = new AsyncCallHelper<object>(ParentControl);
            if (callHelper.Call(methodCall))
            {
                return true;
            }
            return false;
        }

        bool SetDelete(TemplateReportItem item, bool value)
        {
            var methodCall =
                ServiceClientFactory.TemplateReportService.SetDeletedTemplateReportItem(item, value);
            var callHelper = new AsyncCallHelper<object>(ParentControl);
            if (callHelper.Call(methodCall))
            {
                return true;
            }
            return false;
        }

        IEnumerable<TemplateReportItem> GetServerPackages()
        {
            // Fetches the full list on each call. The lookup methods depend on it and do no
            // caching of their own.
            return EntityManager.INSTANCE.GetAll<TemplateReportItem>();
        }

        /// <summary>
        /// Returns null when no item has that Id. Every caller checks for this.
        /// </summary>
        TemplateReportItem GetServerPackage(Guid guid)
        {
            return GetServerPackages().FirstOrDefault(x => x.Id == guid);
        }
    }
}
