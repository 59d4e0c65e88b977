using Brarovo.Softphone.Shared;

namespace Brarovo.Softphone.Host
{
    internal sealed class OutcomingPhoneCall : PhoneCall, IOutcomingPhoneCall
    {
        public OutcomingPhoneCall(Phone phone, string number)
            : base(phone, number, null)
        {
        }

        protected override void Terminate()
        {
            Phone.HangUp();
        }
    }
}
