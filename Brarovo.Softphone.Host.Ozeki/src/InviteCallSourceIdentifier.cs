/*
 * Decides whether a SIP request targets this user agent: the contact matches the request URI, or
 * the URI lacks rinstance and the user names agree.
 */
using Ozeki.VoIP;

namespace Brarovo.Softphone.Host
{
    internal sealed class InviteCallSourceIdentifier : ISourceIdentifier
    {
        public bool Identify(SIPUAInstanceInfo instanceInfo, SIPRequestInfo info)
        {
            return (instanceInfo.Contact.ContactCompare(info.RequestURI)
                || (info.RequestURI.GetParam("rinstance") == null && instanceInfo.Contact.UserName == info.RequestURI.UserName));
        }
    }
}
