/*
 * Event arguments that carry a single read-only message string to event handlers.
 */
using System;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    public sealed class CardRollFailedEventArgs : EventArgs
    {
        public readonly string Message;

        public CardRollFailedEventArgs(string message)
        {
            Message = message;
        }
    }
}
