/*
 * Builds the list of card processors for the front or back-office application by constructing each
 * known processor type in a fixed order and keeping those whose constructor succeeds.
 */
using System;
using System.Collections.Generic;

using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Input.Processors.Parsec;
using Brarovo.Input.Processors.SmartCard;

namespace Brarovo.Input.Processors
{
    public class Loader
    {
        private static readonly LogWrapper LogWrapper = new LogWrapper(typeof(Loader));
        private readonly List<Processor> loadedProcessors = new List<Processor>();
        private Loader() { }

        public static IEnumerable<Processor> GetFrontProcessors()
        {
            // The front list also holds PCSCGeneralCardProcessor and ZReaderProcessor, which the
            // back-office list leaves out; list order follows the order of the TryLoad calls.
            return new Loader()
                .TryLoad<ParsecProcessor>()
                .TryLoad<BarcodeProcessor>()
                .TryLoad<ComCardProcessor>()
                .TryLoad<JettonSmartCardProcessor>()
                .TryLoad<KodosRDProcessor>()
                .TryLoad<PCSCGeneralCardProcessor>()
                .TryLoad<POSProcessor>()
                .TryLoad<ProximusRDProcessor>()
                .TryLoad<ZReaderProcessor>()
                .TryLoad<KeyboardReadersProcessor>()
                .loadedProcessors;
        }

        public static IEnumerable<Processor> GetBackOfficeProcessors()
        {
            return new Loader()
                .TryLoad<ParsecProcessor>()
                .TryLoad<BarcodeProcessor>()
                .TryLoad<ComCardProcessor>()
                .TryLoad<JettonSmartCardProcessor>()
                .TryLoad<KeyboardReadersProcessor>()
                .TryLoad<KodosRDProcessor>()
                .TryLoad<POSProcessor>()
                .TryLoad<ProximusRDProcessor>()
                .loadedProcessors;
        }

        private Loader TryLoad<T>() where T : Processor, new()
        {
            try
            {
                // Only the parameterless constructor runs here; CheckIsActive, Configurate and
                // Attach are not called. A constructor that throws, such as
                // JettonSmartCardProcessor's when its reader is absent, is logged and that type is
                // skipped.
                loadedProcessors.Add(new T());
            }
            catch (Exception e)
            {
                LogWrapper.Log.Error(String.Format("Error loading processor {0}", typeof(T).Name), e);
            }

            // Returning this lets the calls chain on one instance, whose list is read at the end.
            return this;
        }
    }
}
