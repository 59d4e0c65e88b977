namespace Brarovo.Framework.Common.CardProcessor
{
    /// <summary>
    /// What a waiter lock reports.
    /// </summary>
    public interface IWaiterLockEvent
    {
        bool KeyInserted { get; }
    }

    /// <summary>
    /// A key was inserted; KeyId is the key's number in hex.
    /// </summary>
    public sealed class KeyInsertedEvent : IWaiterLockEvent
    {
        private KeyInsertedEvent(string keyId)
        {
            KeyId = keyId;
        }

        public string KeyId { get; private set; }

        public bool KeyInserted => true;

        public static KeyInsertedEvent GetFor(string keyId)
        {
            return new KeyInsertedEvent(keyId);
        }
    }

    public sealed class KeyExtractedEvent : IWaiterLockEvent
    {
        public static readonly KeyExtractedEvent Instance = new KeyExtractedEvent();

        private KeyExtractedEvent()
        {
        }

        public bool KeyInserted => false;
    }

    /// <summary>
    /// The lock could not be polled.
    /// </summary>
    public sealed class PollErrorEvent : IWaiterLockEvent
    {
        public static readonly PollErrorEvent Instance = new PollErrorEvent();

        private PollErrorEvent()
        {
        }

        public bool KeyInserted => false;
    }
}
