// Stands in for the telephone system unit's central-access web service (HTTPS), which
// IPOSMAServiceAccess uses, and for the web socket switch of a container unit
// (SslTcpClient.ServiceAccessWebsocketConnection). Wire format: HTTP/1.1 over TLS, one request per
// connection, answered with "Connection: close"; bodies are UTF-8 "key=value" lines.
//   POST /security/login      Authorization: Basic base64(user:password)
//                             body "type=<SMALoginType name>&sameSession=<True|False>"
//        200  subscription=<id>, rights=<WebServiceRights bits>, status=<eManagedUserAccountStatus
//             value>, minPwdLen=<n>, complexity=<ManagedPwdComplexity value>, error=<account
//             state, when not enabled>; sameSession=True keeps the user's last subscription id
//        401  error=<text>: wrong user name or password
//   GET  /security/config     Authorization: Basic base64(user:password)
//        200  the security settings (the model's XML); 401 error=<text>: download refused
//   POST /security/password   Authorization: Basic base64(user:old password)
//                             body "new=<url-encoded new password>"
//        200  changed; 400 error=<text>: new password refused; 401 error=<text>: refused
//   GET  /ws/<eServiceID name> with "Upgrade: websocket"
//        101  Switching Protocols; the connection then carries that service's access exchange.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Galdevia.JalvaNo.SecurityManager;
using Galdevia.JalvaNo.SecurityManager.DataServices;

namespace IPOffice
{
    /// <summary>
    /// Handles one HTTP request read straight off the given stream: the head is read byte by byte
    /// until the blank line, each header is split at its first colon, and up to Content-Length body
    /// bytes are read and decoded as an ampersand-separated form. A /ws/ path gets a 101 reply, and
    /// the same stream then goes to a ServiceSession for the named service. Any other path needs
    /// Basic credentials whose password equals Unit.PasswordOf, and is then dispatched on its
    /// method and path. Login subscription ids come from one static counter and are kept in a
    /// locked map that all calls to Serve share.
    /// </summary>
    internal static class WebService
    {
        private static readonly Dictionary<string, long> s_Subscriptions = new Dictionary<string, long>();
        private static long s_LastSubscription;

        internal static void Serve(Unit unit, Stream stream)
        {
            StringBuilder head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    return;
                }
                head.Append((char)b);
            }
            string[] lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            string[] request = lines[0].Split(' ');
            Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
            }
            string value;
            byte[] body = new byte[headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : 0];
            for (int read = 0, n = 1; read < body.Length && n > 0; read += n)
            {
                n = stream.Read(body, read, body.Length - read);
            }
            Dictionary<string, string> form = Form(Encoding.UTF8.GetString(body));
            Console.WriteLine("web: {0} {1}", request[0], request[1]);

            if (request[1].StartsWith("/ws/"))
            {
                eServiceID service = (eServiceID)Enum.Parse(typeof(eServiceID), request[1].Substring(4));
                Reply(stream, "101 Switching Protocols", "Upgrade: websocket\r\nConnection: Upgrade\r\n", null);
                new ServiceSession(unit, stream, service).Run();
                return;
            }

            string user = null, password = null;
            if (headers.TryGetValue("Authorization", out value) && value.StartsWith("Basic "))
            {
                string pair = Encoding.UTF8.GetString(Convert.FromBase64String(value.Substring(6)));
                user = pair.Substring(0, pair.IndexOf(':'));
                password = pair.Substring(user.Length + 1);
            }
            if (user == null || unit.PasswordOf(user) != password)
            {
                Reply(stream, "401 Unauthorized", "", "error=wrong user name or password");
                return;
            }
            eManagedUserAccountStatus status = unit.AccountStatus(user);
            long rights = unit.WebServiceRights(user);
            switch (request[0] + " " + request[1])
            {
                case "POST /security/login":
                    long subscription;
                    lock (s_Subscriptions)
                    {
                        if (!(form.TryGetValue("sameSession", out value) && value == "True" && s_Subscriptions.TryGetValue(user, out subscription)))
                        {
                            subscription = ++s_LastSubscription;
                        }
                        s_Subscriptions[user] = subscription;
                    }
                    Console.WriteLine("web: login {0} ({1}), status {2}", user, form.TryGetValue("type", out value) ? value : "", status);
                    Reply(stream, "200 OK", "", string.Format("subscription={0}\nrights={1}\nstatus={2}\nminPwdLen={3}\ncomplexity={4}\n{5}",
                        subscription, rights, (int)status, unit.MinPasswordLength, (int)unit.PasswordComplexity,
                        status == eManagedUserAccountStatus.ENABLED ? "" : "error=account " + status));
                    return;
                case "GET /security/config":
                    if (status != eManagedUserAccountStatus.ENABLED || (rights & 1) == 0)
                    {
                        Reply(stream, "401 Unauthorized", "", "error=security settings download refused");
                        return;
                    }
                    Reply(stream, "200 OK", "", unit.GetSettings());
                    return;
                case "POST /security/password":
                    int error = unit.ChangePassword(user, unit.IsSecurityAdministrator(user) ? ePasswordType.SecurityAdministrator : ePasswordType.ServiceUser,
                        user, password, form.TryGetValue("new", out value) ? value : "");
                    Console.WriteLine("web: password change of {0}: {1}", user, error == ServiceSession.NoError ? "done" : "refused");
                    Reply(stream, error == ServiceSession.NoError ? "200 OK" : "400 Bad Request", "", error == ServiceSession.NoError ? "" : "error=new password refused");
                    return;
            }
            Reply(stream, "404 Not Found", "", "error=unknown request");
        }

        private static Dictionary<string, string> Form(string text)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                form[Uri.UnescapeDataString(pair.Substring(0, equals))] = Uri.UnescapeDataString(pair.Substring(equals + 1).Replace('+', ' '));
            }
            return form;
        }

        private static void Reply(Stream stream, string status, string headers, object body)
        {
            byte[] content = body as byte[] ?? Encoding.UTF8.GetBytes((string)body ?? "");
            string head = "HTTP/1.1 " + status + "\r\n" + headers + (body == null ? "" : "Content-Length: " + content.Length + "\r\nConnection: close\r\n") + "\r\n";
            byte[] bytes = Encoding.ASCII.GetBytes(head);
            stream.Write(bytes, 0, bytes.Length);
            if (body != null)
            {
                stream.Write(content, 0, content.Length);
            }
            stream.Flush();
        }
    }
}
