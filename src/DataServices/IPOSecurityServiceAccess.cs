using System;
using System.IO;

using System.Net.Sockets;
using System.Net;
using System.Net.Security;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    /// <summary>
    /// Service access for the security administration service; maps its error codes to resource
    /// strings and wraps the security data load and save messages.
    /// </summary>
    public class IPOSecurityServiceAccess : IPOServiceAccess
    {
        /// <summary>
        /// Values 0 to 14 are codes returned by the service; negative values are local results.
        /// GetLastError falls back to the base class for any value with no case here.
        /// </summary>
        public enum eMsgErr
        {
            ErrLastException = -3,    // last exception stored, use GetLastException to fetch

            ErrCommsTimeout = -2,

            NoError = -1,    // no error

            ErrAccessDenied = 0,    // the specified capability is not authorized

            ErrInternalError = 1,    // internal error. None for this service

            ErrBadMsgID = 2,    // a bad Message ID was sent

            ErrBadType = 3,    // the specified capability is not correct

            ErrBadLength = 4,    // payload length is bad

            ErrSessionTimeout = 5,    // session has timed out

            ErrDataLock = 6,

            ErrDataUnlock = 7,

            ErrDataStorageLocked = 8,

            ErrBadDataFormat = 9,

            ErrSystemBusy = 10,

            ErrServiceUnavailable = 11,

            ErrProtocolTimeout = 12,

            ErrConfigUpdatePending = 13,

            ErrPasswordUnacceptable = 14,

            ErrLastError = 15    // highest known value

        }

        /// <summary>
        /// Payload size limit reported by GetMaxPacketSize for messages to and from this service.
        /// </summary>
        private ushort MAX_PACKET_SIZE = 4096;

        internal IPOSecurityServiceAccess(Stream client)
            : base(client)
        {
        }

        #region Debugging support

        /// <summary>
        /// Returns readable text for m_LastError, so a new code added to eMsgErr also needs a case
        /// here or the base class text is used.
        /// </summary>
        public override string GetLastError()
        {
            string errorText = "";
            switch (m_LastError)
            {
                case ((int)eMsgErr.ErrLastException):
                    // A stored exception text is preferred; a single space is returned instead of
                    // null so callers can display it directly.
                    errorText = (m_LastException == null ? " " : m_LastException);
                    break;

                case ((int)eMsgErr.ErrAccessDenied):
                    errorText = Properties.Resources.ERRACCESSDENIED;
                    break;

                case ((int)eMsgErr.ErrInternalError):
                    errorText = Properties.Resources.ERRINTERNALERROR;
                    break;

                case ((int)eMsgErr.ErrBadMsgID):
                    errorText = Properties.Resources.ERRBADCONFIGURATIONADMINMSGID;
                    break;

                case ((int)eMsgErr.ErrBadType):
                    errorText = Properties.Resources.ERRBADTYPE;
                    break;

                case ((int)eMsgErr.ErrBadLength):
                    errorText = Properties.Resources.ERRBADLENGTH;
                    break;

                case ((int)eMsgErr.ErrSessionTimeout):
                    errorText = Properties.Resources.ERRSESSIONTIMEOUT;
                    break;

                case ((int)eMsgErr.ErrDataLock):
                    errorText = Properties.Resources.ERRDATALOCK;
                    break;

                case ((int)eMsgErr.ErrDataUnlock):
                    errorText = Properties.Resources.ERRDATAUNLOCK;
                    break;

                case ((int)eMsgErr.ErrDataStorageLocked):
                    errorText = Properties.Resources.ERRDATASTORAGELOCKED;
                    break;

                case ((int)eMsgErr.ErrBadDataFormat):
                    errorText = Properties.Resources.ERRBADDATAFORMAT;
                    break;

                case ((int)eMsgErr.ErrSystemBusy):
                    errorText = Properties.Resources.ERRSYSTEMBUSY;
                    break;

                case ((int)eMsgErr.ErrServiceUnavailable):
                    errorText = Properties.Resources.ERRSERVICEUNAVAILABLE;
                    break;

                case ((int)eMsgErr.ErrProtocolTimeout):
                    errorText = Properties.Resources.ERRPROTOCOLTIMEOUT;
                    break;

                case ((int)eMsgErr.ErrConfigUpdatePending):
                    errorText = Properties.Resources.ERRCONFIGUPDATEPENDING;
                    break;

                case ((int)eMsgErr.ErrPasswordUnacceptable):
                    errorText = Properties.Resources.ERRPASSWORDUNACCEPTABLE;
                    break;

                default:
                    errorText = base.GetLastError();
                    break;
            }
            return errorText;
        }

        #endregion

        #region Message exchange

        /// <summary>
        /// sends a message to the Security server and waits for a response, in a blocking manner
        /// </summary>
        /// <param name="msg">the msg ID</param>
        /// <param name="usLength">the length of the payload</param>
        /// <param name="bComamndData">the payload</param>
        /// <param name="bResponseData">the response payload</param>
        /// <returns>true if the message was sent and the response received, false otherwise</returns>
        public Boolean SwitchCommand(eSecurityAdminMsgID msg, ushort usLength, ref byte[] bComamndData, out byte[] bResponseData)
        {
            // The enum is cast to int so the shared base exchange can serve every service.
            return base.SwitchCommand((int)msg, usLength, ref bComamndData, out bResponseData);
        }


        /// <summary>
        /// returns the maximum size of the message that can be sent or received from this Service
        /// </summary>
        /// <returns>the maximum size of the message payload</returns>
        protected internal override ushort GetMaxPacketSize()
        {
            return MAX_PACKET_SIZE;
        }

        /// <summary>
        /// initiates connection to Server and logs into the server
        /// </summary>
        /// <param name="system"></param>
        /// <param name="bSecure"></param>
        /// <param name="bRights"></param>
        /// <returns>the ServiceAccessHost holding the connection result, or null if no access result was received</returns>
        public static ServiceAccessHost Login(UpgdWiz.WISystems system, Boolean bSecure, Byte bRights)
        {
            // Unpacks the system record into the full overload; the record is also passed on
            // because the connection code reads its Container flag.
            return IPOSecurityServiceAccess.Login(system.UserName, system.Password, system.EndPoint.Address, system.MAC, bSecure, bRights, system.Type, system.LocalNICAddress, system);
        }

        /// <summary>
        /// Always returns a host unless the service access negotiation gives no result, in which
        /// case it returns null. Exceptions are traced and the host is returned with whatever iRet
        /// was set before the failure.
        /// </summary>
        public static ServiceAccessHost Login(string UserName, string Password, IPAddress address, string MACAddress, Boolean bSecure, Byte requiredRights, string Platform, string LocalEndpoint, UpgdWiz.WISystems system)
        {
            ServiceAccessHost serviceAccessHost = new ServiceAccessHost();

            try
            {
                SslTcpClient client = new SslTcpClient();
                // Container systems are reached through a websocket service first and switched to
                // the security service afterwards.
                eServiceID serviceID = system.Container ? eServiceID.DirectWebsocketContainer : eServiceID.SecurityAdministrator;
                serviceAccessHost.iRet = client.NegotiateConnection(address.ToString(), MACAddress, serviceID, bSecure, Platform, LocalEndpoint,system);
                
                // unsecure cancel is an error but has an unofficial value that we can use to warn the user and offer the transition to unsecured
                if (serviceAccessHost.iRet == -3)  // -3 = eSecureConnectionError.SecureConnectionCancel
                {
                    // The original cancel code is kept in iUnsecureCancel so the caller can tell a
                    // cancelled secure attempt from a plain offer of an unsecured link.
                    serviceAccessHost.iUnsecureCancel = serviceAccessHost.iRet;
                    serviceAccessHost.iRet = -2;  // -2 = eSecureConnectionError.UnsecuredConnectionOffered
                }

                // if we get a cert error we store it and proceed
                if(serviceAccessHost.iRet == -1)
                {
                   // A certificate error does not stop the login here; the text is kept for the
                   // caller to show.
                   serviceAccessHost.CertificateError = client.CertificateError;
                }

                // For containers the websocket hop must succeed before login, otherwise the result
                // is forced to -2 so no session is built below.
                if ((system.Container) && !client.ServiceAccessWebsocketConnection(eServiceID.SecurityAdministrator, (SslStream)client.Stream))
                {
                    serviceAccessHost.iRet = -2;
                }
                // Only iRet 1 proceeds to the service login; every other value is returned for the
                // caller to act on.
                if (serviceAccessHost.iRet == 1)
                {
                    serviceAccessHost.ServiceAccess = new IPOSecurityServiceAccess(client.Stream);

                    // The single byte carries the requested rights as the access type of the
                    // request.
                    Byte[] bTypeOfAccess = new Byte[1];
                    bTypeOfAccess[0] = requiredRights;

                    // this does the actual remote service access stuff.
                    AccessRequest pAccessRequest = IPOAccessRequestManager.InitialiseSecurity(serviceAccessHost.ServiceAccess.AccessRequest, bTypeOfAccess);
                    pAccessRequest.UserName = UserName;
                    pAccessRequest.Password = Password;
                    pAccessRequest.NTUserName = SystemInformation.UserName;            // store windows user Id

                    pAccessRequest.IPv4 = client.LocalAddress;
                    // The MAC sent is taken from the local address the connection actually uses.
                    pAccessRequest.MACAddress = IPOServiceAccess.MACFromIP(client.LocalAddress);

                    serviceAccessHost.ServiceAccess.NegotiateServiceAccess();
                    if (serviceAccessHost.ServiceAccess.Result == null)
                    {
                        // Null tells the caller no access result arrived, as distinct from a host
                        // whose result reports a refusal.
                        return null;
                    }

                    Boolean bAccessGranted = (serviceAccessHost.ServiceAccess.Result.Status == 0);
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.Message);
            }

            return serviceAccessHost;
        }

        /// <summary>
        /// Returns null if the exchange fails or throws, so callers must check before reading.
        /// </summary>
        public MemoryStream LoadIPOSecurityData()
        {
            MemoryStream ms = null;

            try
            {
                byte[] bSend = null;
                byte[] bReceive;

                // The request has no payload, so a null buffer and length 0 are sent.
                if (SwitchCommand(eSecurityAdminMsgID.GetSecurityData, 0, ref bSend, out bReceive))
                {
                    ms = new MemoryStream(bReceive);
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.Message);
            }

            return ms;
        }

        /// <summary>
        /// The payload length is cast to ushort, so data over 65535 bytes would wrap; it should
        /// also stay within the 4096 packet size.
        /// </summary>
        public Boolean SaveIPOSecurityData(MemoryStream ms)
        {
            bool bRet = false;

            byte[] bSend = ms.ToArray();
            byte[] bReceive;
            bRet = this.SwitchCommand(eSecurityAdminMsgID.SetSecurityData, (ushort)(bSend.Length), ref bSend, out bReceive);
            return bRet;
        }
        #endregion
    }
}
