using System;
using System.IO;
using UpgdWiz;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    /// <summary>
    /// Result of a central access login.
    /// </summary>
    public enum SMAServicesLoginStatus
    {
        Failed = 0,
        Succeeded = 1
    }

    /// <summary>
    /// The central access client: logs in to the web service of the primary unit and reads its
    /// security settings.
    /// </summary>
    public static class IPOSMAServiceAccess
    {
        public static SMAServiceAccessHost Login(string address, int port, string userName, string password, out long subscriptionId, SMALoginType loginType, bool isSameSession)
        {
            throw new NotImplementedException();
        }

        public static MemoryStream GetSecurityConfig(WISystems system, string address, int port, ref SMAServiceAccessHost host)
        {
            throw new NotImplementedException();
        }
    }
}
