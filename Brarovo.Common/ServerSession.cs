using Brarovo.Data;

namespace Brarovo.Common
{
    /// <summary>
    /// The program's session of work with the server: the user that works in it. The program opens it at start.
    /// </summary>
    public class ServerSession
    {
        private readonly User user;

        private ServerSession(User user)
        {
            this.user = user;
        }

        public static ServerSession CurrentSession { get; private set; }

        public static bool IsConnected
        {
            get { return CurrentSession != null; }
        }

        /// <summary>
        /// Opens the session: asks the server who works in it. A server that doesn't answer leaves the program
        /// unconnected.
        /// </summary>
        public static void Open()
        {
            try
            {
                CurrentSession = new ServerSession(ServiceClientFactory.SessionService.GetCurrentUser().CallSync());
            }
            catch (BrarovoServiceConnectionException)
            {
                CurrentSession = null;
            }
        }

        public User GetCurrentUser()
        {
            return user;
        }
    }
}
