/*
 * Stands in for the server's "session" service (client: Brarovo.Common's ServerSession): the user that works
 * in the session. There is no login here: it is the user that the setting backOfficeUser names.
 */
using System;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("session")]
    public class SessionService
    {
        private readonly EntityStore store;

        public SessionService(EntityStore store)
        {
            this.store = store;
        }

        public static User GetUser(EntityStore store)
        {
            return store.Get<User>(new Guid(store.Setting("backOfficeUser")));
        }

        public User GetCurrentUser()
        {
            return GetUser(store);
        }
    }
}
