using System;
using System.Collections.Concurrent;

namespace IxmeFen.Store
{
    /// <summary>
    /// The logins of this server by their login key (the "oid" a client connects with): the
    /// bearer header that WsServer checks for the key, until the login expires (ticks, 0 never).
    /// </summary>
    public class LoginList
    {
        public LoginList(Guid serverId)
        {
            ServerId = serverId;
        }

        public Guid ServerId { get; private set; }

        public string GetAuthHeader(Guid loginKey)
        {
            if (m_logins.TryGetValue(loginKey, out LoginInfo loginInfo)
                && (loginInfo.LoginExpire == 0 || loginInfo.LoginExpire > DateTime.Now.Ticks))
                return loginInfo.AuthHeader;
            return null;
        }

        private readonly ConcurrentDictionary<Guid, LoginInfo> m_logins = new ConcurrentDictionary<Guid, LoginInfo>();
    }
}
