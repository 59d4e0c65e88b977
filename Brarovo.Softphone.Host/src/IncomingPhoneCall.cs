using System;
using Brarovo.Softphone.Shared;

namespace Brarovo.Softphone.Host
{
    internal sealed class IncomingPhoneCall : PhoneCall, IIncomingPhoneCall
    {
        public IncomingPhoneCall(Phone phone, string number, Action stopRingtone)
            : base(phone, number, stopRingtone)
        {
        }

        public void Accept()
        {
            Phone.AcceptCall();
        }

        protected override void Terminate()
        {
            Phone.HangUp();
        }
    }
}
