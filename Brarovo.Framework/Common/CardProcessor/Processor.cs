using System;

namespace Brarovo.Framework.Common.CardProcessor
{
    /// <summary>
    /// A card or barcode input processor. The host checks whether it must run here (CheckIsActive),
    /// configures it, subscribes to its events and attaches it; Detach stops it.
    /// </summary>
    public abstract class Processor
    {
        /// <summary>
        /// A card or code has started to come in.
        /// </summary>
        public event EventHandler CardRollStarted;

        /// <summary>
        /// Reading has ended, successfully or not.
        /// </summary>
        public event EventHandler CardRollCompleted;

        /// <summary>
        /// A card or code was read.
        /// </summary>
        public event EventHandler<EventArgs<MagnetTrackData>> CardRollSucceeded;

        /// <summary>
        /// Reading failed; the value is the message to show.
        /// </summary>
        public event EventHandler<EventArgs<object>> CardRollFailed;

        public abstract bool CheckIsActive(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig);

        public virtual void Configurate(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
        }

        public abstract void Attach();

        public abstract void Detach();

        protected void OnCardRollStarted(object sender, EventArgs e)
        {
            CardRollStarted?.Invoke(sender, e);
        }

        protected void OnCardRollCompleted(object sender, EventArgs e)
        {
            CardRollCompleted?.Invoke(sender, e);
        }

        protected void OnCardRollSucceeded(object sender, EventArgs<MagnetTrackData> e)
        {
            CardRollSucceeded?.Invoke(sender, e);
        }

        protected void OnCardRollFailed(object sender, EventArgs<object> e)
        {
            CardRollFailed?.Invoke(sender, e);
        }
    }
}
