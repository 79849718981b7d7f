using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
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
    /// Client of the unit's central access web service (HTTPS on the given port): login, the
    /// security settings download and the password change. The requests carry the account in
    /// an HTTP Basic Authorization header; answers are "key=value" lines (the web service in
    /// stubs/IPOffice/WebService.cs describes the exchange).
    /// </summary>
    public static class IPOSMAServiceAccess
    {
        /// <summary>
        /// iRet is 1 when the login was accepted and the account holds the rights loginType
        /// needs, -1 when it lacks them, 0 when the login failed (iErrCode holds the HTTP status,
        /// ErrString the reason).
        /// </summary>
        public static SMAServiceAccessHost Login(string address, int port, string userName, string password, out long subscriptionId, SMALoginType loginType, bool isSameSession)
        {
            SMAServiceAccessHost host = new SMAServiceAccessHost();
            subscriptionId = 0;
            Dictionary<string, string> values = Values(Request(host, address, port, "POST", "/security/login", userName, password,
                "type=" + loginType + "&sameSession=" + isSameSession));
            if (values != null)
            {
                subscriptionId = long.Parse(values["subscription"]);
                host.iAccountStatus = (eManagedUserAccountStatus)int.Parse(values["status"]);
                host.iMinPwdLen = int.Parse(values["minPwdLen"]);
                host.iMinPwdComplexity = int.Parse(values["complexity"]);
                host.ErrString = values.ContainsKey("error") ? values["error"] : string.Empty;
                host.iRet = WebServiceRights.CheckUserRights(long.Parse(values["rights"]), loginType) ? (int)SMAServicesLoginStatus.Succeeded : -1;
            }
            return host;
        }

        /// <summary>
        /// The unit's security settings; null when refused (host.iErrCode 401) or failed.
        /// </summary>
        public static MemoryStream GetSecurityConfig(WISystems system, string address, int port, ref SMAServiceAccessHost host)
        {
            byte[] body = Request(host, address, port, "GET", "/security/config", system.UserName, system.Password, null);
            return body == null ? null : new MemoryStream(body);
        }

        /// <summary>
        /// Changes the account's password; iRet is 1 when done, 0 with iErrCode and ErrString
        /// when refused.
        /// </summary>
        public static SMAServiceAccessHost ChangePassword(string address, int port, string userName, string oldPassword, string newPassword)
        {
            SMAServiceAccessHost host = new SMAServiceAccessHost();
            if (Request(host, address, port, "POST", "/security/password", userName, oldPassword, "new=" + Uri.EscapeDataString(newPassword)) != null)
            {
                host.iRet = 1;
            }
            return host;
        }

        private static byte[] Request(SMAServiceAccessHost host, string address, int port, string method, string path, string userName, string password, string form)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://" + SslTcpClient.HostName(address) + ":" + port + path);
                request.Method = method;
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password));
                if (form != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(form);
                    request.ContentType = "application/x-www-form-urlencoded";
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                using (WebResponse response = request.GetResponse())
                {
                    return Body(response);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                HttpWebResponse response = e is WebException ? ((WebException)e).Response as HttpWebResponse : null;
                host.iErrCode = response == null ? 0 : (int)response.StatusCode;
                Dictionary<string, string> values = response == null ? null : Values(Body(response));
                host.ErrString = values != null && values.ContainsKey("error") ? values["error"] : e.Message;
            }
            return null;
        }

        private static byte[] Body(WebResponse response)
        {
            using (Stream stream = response.GetResponseStream())
            {
                MemoryStream body = new MemoryStream();
                stream.CopyTo(body);
                return body.ToArray();
            }
        }

        private static Dictionary<string, string> Values(byte[] body)
        {
            if (body == null)
            {
                return null;
            }
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in Encoding.UTF8.GetString(body).Split('\n'))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    values[line.Substring(0, equals)] = line.Substring(equals + 1);
                }
            }
            return values;
        }
    }
}
