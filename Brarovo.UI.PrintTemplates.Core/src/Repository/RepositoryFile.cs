/*
 * Stores template packages as XML files in a CustomTemplates folder next to the executing
 * assembly, one file per package. Delete and Restore only flip Deleted and save again, so deleted
 * packages stay on disk and LoadAll returns them. Because the file name contains the package name,
 * Rename leaves the old file behind, marked as deleted.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Core.Interfaces;

namespace Brarovo.UI.PrintTemplates.Core.Repository
{
    public class RepositoryFile : ITemplateRepository
    {
        private const string SaveDirName = "CustomTemplates";

        public RepositoryFile()
        {
            SaveDir = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), SaveDirName);
        }

        public string SaveDir { get; set; }

        /// <summary>
        /// For example, a package named Invoice maps to "Invoice (" + its Guid + ").xml" inside
        /// SaveDir. The same name and Guid always hit the same file.
        /// </summary>
        private string GetFileName(TemplatePackage package)
        {
            var fileName = string.Format("{0} ({1})", package.Name, package.Guid);
            return Path.Combine(SaveDir, fileName) + ".xml";
        }

        /// <summary>
        /// Creates the folder on first use and overwrites any existing file. It serializes with the
        /// runtime type, while LoadAll reads with the base type. Returns true whenever no exception
        /// escapes.
        /// </summary>
        public bool Save(TemplatePackage package)
        {
            if (!Directory.Exists(SaveDir))
            {
                Directory.CreateDirectory(SaveDir);
            }
            var fileName = GetFileName(package);
            var xml = new XmlSerializer(package.GetType());
            using (var sw = new StreamWriter(fileName))
            {
                xml.Serialize(sw, package);
            }
            return true;
        }

        public bool Restore(TemplatePackage package)
        {
            if (package == null)
            {
                return false;
            }
            package.Deleted = false;
            return Save(package);
        }

        public bool Rename(TemplatePackage package, string newName)
        {
            if (package == null)
            {
                return false;
            }
            // Returns true for an unchanged name before the empty check is reached, so no file is
            // touched.
            if (newName == package.Name)
            {
                return true;
            }
            if (newName.IsNullOrEmpty())
            {
                return false;
            }
            var deleted = package.Deleted;
            // Delete saves the current file with Deleted set to true. The package then gets the
            // new name and its original Deleted flag back, and is saved to a second file.
            Delete(package);
            package.Name = newName;
            package.Deleted = deleted;
            Save(package);
            return true;
        }

        /// <summary>
        /// A missing folder gives an empty list. Each .xml file is read with DTD processing
        /// prohibited. A file that fails to deserialize throws out of the method and aborts the
        /// whole load.
        /// </summary>
        public List<TemplatePackage> LoadAll()
        {
            var result = new List<TemplatePackage>();
            if (Directory.Exists(SaveDir))
            {
                var files = Directory.GetFiles(SaveDir, "*.xml");
                foreach (var file in files)
                {
                    var xml = new XmlSerializer(typeof(TemplatePackage));
                    using (var sr = new XmlTextReader(file))
                    {
                        sr.DtdProcessing = DtdProcessing.Prohibit;
                        var package = (TemplatePackage)xml.Deserialize(sr);
                        result.Add(package);
                    }
                }
            }
            return result;
        }

        public bool Delete(TemplatePackage package)
        {
            if (package == null)
            {
                return false;
            }
            package.Deleted = true;
            return Save(package);
        }

        /// <summary>
        /// Reads every file on each call and also matches deleted packages.
        /// RepositoryServer.IsPresent skips deleted ones.
        /// </summary>
        public bool IsPresent(string packageName)
        {
            return LoadAll().Any(x => x.Name == packageName);
        }
    }
}
