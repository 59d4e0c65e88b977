/*
 * Bundles a template package, a template creator and a data provider used to present a template,
 * resolving the provider lazily. The provider comes from a getter that receives this object; the
 * first constructor wraps a fixed provider in such a getter.
 */
using System;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Core.Providers;


namespace Brarovo.UI.PrintTemplates.Core
{
    public class TemplatePresenterData
    {
        readonly Func<TemplatePresenterData, ITemplateDataProvider> providerGetter;
        ITemplateDataProvider provider;

        public TemplatePresenterData(ITemplatePackage package, ITemplateCreator creator, ITemplateDataProvider provider)
            : this(package, creator, presenterData => provider)
        {
        }

        public TemplatePresenterData(ITemplatePackage package, ITemplateCreator creator, Func<TemplatePresenterData, ITemplateDataProvider> providerGetter)
        {
            Package = package;
            Creator = creator;
            this.providerGetter = providerGetter;
        }

        public ITemplateCreator Creator
        {
            get;
            private set;
        }

        public ITemplatePackage Package
        {
            get;
            private set;
        }

        /// <summary>
        /// The getter runs on the first read and its result is cached. A null result throws
        /// BrarovoException, and because nothing was cached, the next read calls the getter again.
        /// </summary>
        public ITemplateDataProvider Provider
        {
            get
            {
                if (provider == null)
                {
                    provider = providerGetter(this);
                    if (provider == null)
                    {
                        throw new BrarovoException("Provider can't be null");
                    }
                }
                return provider;
            }
        }


        public override string ToString()
        {
            return Package.Name;
        }
    }
}
