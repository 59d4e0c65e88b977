using System;

namespace Brarovo.Data {
    /// <summary>
    /// The session of work with the server.
    /// </summary>
    public interface ISessionService {
        /// <summary>
        /// The user that works in the session.
        /// </summary>
        IServiceMethodCall<User> GetCurrentUser();
    }

    internal class SessionService : ISessionService {
        private readonly RemoteMethodCaller getCurrentUserCaller;

        internal SessionService() {
            getCurrentUserCaller = new RemoteMethodCaller("session", "getCurrentUser");
        }

        public IServiceMethodCall<User> GetCurrentUser() {
            return getCurrentUserCaller.CreateCall<User>();
        }
    }
}
