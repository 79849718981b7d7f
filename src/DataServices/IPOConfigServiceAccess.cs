/*
 * Connects to a switch's configuration service, sends configuration admin commands over the
 * resulting stream, and turns an error code into a localized message. Login and SecureLogin build
 * an SslTcpClient and negotiate a connection. Only when the negotiation returns 1 do they wrap the
 * client's stream in an instance of this class, fill its access request and negotiate service
 * access. The ServiceAccessHost they return carries the result code and, on success, that
 * instance. After login, LoadIPOConfigData, SaveIPOConfigData and GetConfigurationAccess each send
 * one command through SwitchCommand, and HasRights tests the array that GetConfigurationAccess
 * returns. GetLastError reads m_LastError, m_LastErrorData and m_LastException, which are held by
 * the base class.
 */
using System;
using UpgdWiz;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Net;
using Galdevia.JalvaNo.SecurityManager.Properties;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
  /// <summary>
  /// service access interface for the configuration service
  /// </summary>
  public class IPOConfigServiceAccess : IPOServiceAccess
  {
    #region public api

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="client"></param>
    public IPOConfigServiceAccess(Stream client)
      : base(client)
        {
        }

    /// <summary>
    /// enumeration of error codes
    /// </summary>
    public enum eMsgErr
    {
      /// <summary>
      /// The negative codes come first and NoError is -1, so the counting restarts at
      /// ErrAccessDenied = 0; ErrBadMsgID is then 2 and ErrLicenceOverAllocation is 17.
      /// GetLastError compares these values with an int error code, so inserting or reordering a
      /// member shifts every later value.
      /// </summary>
      ErrLastException = -3,
      ErrCommsTimeout = -2,
      NoError = -1,
      ErrAccessDenied,
      ErrInternalError,
      ErrBadMsgID,
      ErrBadType,
      ErrBadLength,
      ErrSessionTimeout,
      ErrDataLock,
      ErrDataUnlock,
      ErrDataStorageLocked,
      ErrBadDataFormat,
      ErrSystemBusy,
      ErrServiceUnavailable,
      ErrProtocolTimeout,
      ErrBadOID,
      ErrDataCheckFailed,
      ErrUnsupportedCmd,
      ErrNotAllowed,
      ErrLicenceOverAllocation,
      ErrLicenceRestricted,
      ErrLicenceServerError,
      ErrLicenceServerChange,
      ErrLicenceNoWebLMLicense,
      ErrLastError,
    };

    /// <summary>
    /// enumeration of license types
    /// </summary>
    public enum eLicType
    {
      /// <summary>
      /// The value 1 is skipped, so LicenceReceptionists is 2 and each later member counts up by
      /// one, reaching LicenceVmMediaManager = 52. GetLastError compares these values with a single
      /// byte of error data, so they must stay in this order and below 256.
      /// </summary>
      LicenceUnknown = 0,
      LicenceReceptionists = 2, // not valid in configuration
      LicenceVmPorts,  // 3
      LicenceVmRecordingAdmin,
      LicenceEmbeddedVoicemailPorts,
      LicenceUsrTeleworker,
      LicenceUsrMobile,
      LicenceUsrOffice,
      LicenceFlareLite,
      LicenceTTSPro,
      LicenceIPSec,
      LicenceUsrPower,
      LicenceCCRAgent,
      LicenceCCRSupervisor, // not valid in configuration
      LicenceIPPhones,
      LicenceIPTrunckChannels,
      LicenceSIPTrunckChannels,
      LicenceUPRIChannels,
      LicenceCTILinkPro,
      LicenceWavUser,
      LicenceIPEndpoints, // 21
      LicenceUsrCentralized,
      LicenceEssential,
      LicenceAdvanced,
      LicencePreferred,
      LicenceServerEdition,
      LicenceBranding,
      LicenceWebCollaboration,
      LicenceSMTrunkChannels,
      LicenceSoftwareUpgrade,
      LicenceSmallSiteSoftwareUpgrade,   //31
      LicenceSoftwareUpgradeforRussia,   //32
      LicenceWebLMModel9_1,
      LicenceGaldeviaMacSoftphone,
      LicenceServerEditionforRussiaR9_1, //35
      LicenceBranchSystem,
      LicenceGaldeviaContactCenterSelect,
      LicenceVMProTTSScansoft,
      LicenceVMProTTSGeneric,
      LicenceUMSWebServices, // invisible to user
      LicenceJalvaNoSelect,
      LicenceServerEditionUpgrade,
      LicenceAllowVirtualization,
      LicenceGaldeviaLegacySoftphone,
      LicenceDevlink3ExternalRec,
      LicenceUsrBasic,

      LicenceMediaEncryptionDisable, //47
      LicenceCallAnalytics, //48
      LicenceVmPortsSE, //49
      LicenceBasicEditionUpg,  //50
      LicenceWlmCentralized, //WLmCentralized
      LicenceVmMediaManager, //52
    };

    /// <summary>
    /// Send a configuration administration command to the switch
    /// </summary>
    /// <param name="msg">message ID</param>
    /// <param name="usLength">length of the command data</param>
    /// <param name="bComamndData">command data</param>
    /// <param name="bResponseData">response data</param>
    /// <returns>true if the command succeeded</returns>
    public bool SwitchCommand(eConfigurationAdminMsgID msg, int usLength, ref byte[] bComamndData, out byte[] bResponseData)
    {
      // Casts the message ID to its int value and lets the base class do the send; the response
      // array comes back through the out parameter.
      return base.SwitchCommand((int)msg, usLength, ref bComamndData, out bResponseData);
    }

    /// <summary>
    /// Login to the configuration service
    /// </summary>
    /// <param name="system">system to connect to</param>
    /// <param name="bSecure">secure login</param>
    /// <returns>response and service access</returns>
    public static ServiceAccessHost Login( WISystems system, bool bSecure )
    {
      // Unpacks the connection details from the WISystems entry. The entry itself is also passed
      // on, because the private overload reads its Container flag and hands it to
      // NegotiateConnection.
      return Login(system.UserName, system.Password, system.EndPoint.Address, system.MAC, bSecure, system.Type, system.LocalNICAddress, system);
    }

    /// <summary>
    /// Returns a host whose ServiceAccess is null unless the connection negotiation returns 1. An
    /// exception anywhere is traced and the host is returned in whatever state it had reached.
    /// </summary>
    private static ServiceAccessHost Login(string UserName, string Password, IPAddress address, string MACAddress, bool bSecure, string Platform, string LocalEndpoint, UpgdWiz.WISystems system)
    {
      ServiceAccessHost host = new ServiceAccessHost();
      try
      {
        SslTcpClient client = new SslTcpClient();
        // Container systems negotiate the web service-access service first and are switched to the
        // configuration service over a websocket further down; other systems negotiate the
        // configuration service directly.
        eServiceID ServiceId = (system.Container ? eServiceID.ServiceAccessWeb : eServiceID.Configuration);  // For Container, Login by websocket.
        host.iRet = client.NegotiateConnection(address.ToString(), MACAddress, ServiceId, bSecure, Platform, LocalEndpoint, system);
        // ErrLastException (-3) is reported to callers as ErrCommsTimeout (-2). The original code
        // is kept in iUnsecureCancel so it can still be told apart from a real timeout.
        if (host.iRet == (int)eMsgErr.ErrLastException)
        {
          host.iUnsecureCancel = host.iRet;
          host.iRet = (int)eMsgErr.ErrCommsTimeout;
        }
        // The certificate error is copied only when the negotiation reports NoError (-1). Because
        // only 1 counts as success below, the host then carries a certificate error while
        // ServiceAccess stays null.
        if (host.iRet == (int)eMsgErr.NoError)
          host.CertificateError = client.CertificateError;
        if (system.Container == true)
        {
          // If the websocket switch fails, the code is overwritten with ErrCommsTimeout. That
          // value is not 1, so the check below returns without service access even if the TLS
          // negotiation had succeeded.
          if (client.ServiceAccessWebsocketConnection(eServiceID.Configuration, client.Stream) == false)
          {
            host.iRet = (int)eMsgErr.ErrCommsTimeout;
          }
         }
        if (host.iRet != 1)
        {
          // connection failed: - default response - no service access
          host.ServiceAccess = null;
          return host;
        }
        else
        {
          // connection succeeded: - pass service access and service negotiation options from SslTcpClient to the SecurityManager storage
          host.ServiceAccess = new IPOConfigServiceAccess(client.Stream);
        }
        // Set up the common fields in the Access Request
        AccessRequest Access = IPOAccessRequestManager.InitialiseConfiguration(host.ServiceAccess.AccessRequest);
        // These fields are filled on the request returned by InitialiseConfiguration before
        // NegotiateServiceAccess runs, so the negotiation sees the credentials and the local
        // identity.
        Access.UserName = UserName;
        Access.Password = Password;
        Access.NTUserName = SystemInformation.UserName;
        // The local address the client used for this connection is recorded, and the MAC address
        // is looked up from that same address rather than from the switch's address.
        Access.IPv4 = client.LocalAddress;
        Access.MACAddress = IPOServiceAccess.MACFromIP(client.LocalAddress);
        // The result of the service access negotiation is not checked here; the host returned
        // below keeps the connection code in iRet.
        host.ServiceAccess.NegotiateServiceAccess();
      }
      catch (Exception e)
      {
        System.Diagnostics.Trace.Write(e.Message);
      }
      return host;
    }

    /// <summary>
    /// Secured Login to the configuration service
    /// </summary>
    /// <param name="UserName">UserName string</param>
    /// <param name="Password">Password string</param>
    /// <param name="address">IP address</param>
    /// <param name="bSecure">TLS security</param>
    /// <param name="MACAddress">MACAddress of system</param>
    /// <param name="secureConfigPortNumber">port number for secure access requests</param>
    /// <returns>response and service access</returns>
    public static ServiceAccessHost SecureLogin(string UserName, string Password, IPAddress address, string MACAddress, bool bSecure, int secureConfigPortNumber)
    {
      // Unlike Login, this always uses the configuration service directly with an explicit port,
      // and there is no container or websocket path.
      ServiceAccessHost host = new ServiceAccessHost();
      try
      {
        SslTcpClient client = null;
        int iSecureLoginRetryCount = 0;
        // Makes at most two connection attempts. A second attempt happens only when the first
        // returns NoError (-1); any other value, including the success value 1, ends the loop
        // after one pass.
        do
        {
          // On the retry pass, the code is -1, which is not 1, so the client from the first
          // attempt is disposed before a new one replaces it.
          if ((host.iRet != 1) && client != null)
          {
            client.Dispose();
            client = null;
          }
          client = new SslTcpClient();
          host.iRet = client.NegotiateConnection(address.ToString(), MACAddress, eServiceID.Configuration, bSecure, secureConfigPortNumber);
          iSecureLoginRetryCount++;
        } while ((iSecureLoginRetryCount<2) && (host.iRet == (int)eMsgErr.NoError));

        if (host.iRet == (int)eMsgErr.NoError)
          host.CertificateError = client.CertificateError;

        // Only 1 counts as a connection. After two NoError results the code is still -1, so the
        // host is returned with ServiceAccess null but with CertificateError set by the line
        // above.
        if (host.iRet != 1)
        {
          // connection failed: - default response - no service access
          host.ServiceAccess = null;
          return host;
        }
        else
        {
          // connection succeeded: - pass service access and service negotiation options from SslTcpClient to the SecurityManager storage
          host.ServiceAccess = new IPOConfigServiceAccess(client.Stream);
        }
        // Set up the common fields in the Access Request
        AccessRequest Access = IPOAccessRequestManager.InitialiseConfiguration(host.ServiceAccess.AccessRequest);
        Access.UserName = UserName;
        Access.Password = Password;
        Access.NTUserName = SystemInformation.UserName;
        Access.IPv4 = client.LocalAddress;
        Access.MACAddress = IPOServiceAccess.MACFromIP(client.LocalAddress);
        host.ServiceAccess.NegotiateServiceAccess();
      }
      catch (Exception e)
      {
        System.Diagnostics.Trace.Write(e.Message);
      }
      return host;
    }


    /// <summary>
    /// Load the configuration image of the IPO
    /// </summary>
    /// <returns>configuration image</returns>
    public MemoryStream LoadIPOConfigData()
    {
      // Stays null when the command fails or throws, so callers must test for null before reading
      // the stream.
      MemoryStream ms = null;
      try
      {
        byte[] Cmd = null;
        byte[] Rsp = null;
        // The request carries no data: the length is 0 and the null command array is passed by
        // ref.
        if (SwitchCommand(eConfigurationAdminMsgID.GetConfigurationData, 0, ref Cmd, out Rsp) == true)
          ms = new MemoryStream(Rsp);
      }
      catch (Exception e)
      {
        System.Diagnostics.Trace.Write(e.Message);
      }
      return ms;
    }

    /// <summary>
    /// Save the configuration image to the IPO
    /// </summary>
    /// <param name="ms">configuration image</param>
    /// <returns>saved</returns>
    public bool SaveIPOConfigData(MemoryStream ms)
    {
      bool bRet = false;
      try
      {
        // ToArray copies the whole content of the stream whatever its current Position is, so the
        // full image is sent even after the stream has been read.
        byte[] Cmd = ms.ToArray();
        byte[] Rsp = null;
        // The length passed is the size of the image, so an empty stream sends a zero-length
        // command.
        if (SwitchCommand(eConfigurationAdminMsgID.SetConfigurationData, Cmd.Length, ref Cmd, out Rsp) == true)
        {
          bRet = true;
        }
      }
      catch (Exception e)
      {
        System.Diagnostics.Trace.Write(e.Message);
      }
      return bRet;
    }

    /// <summary>
    /// get the result strings for the last error
    /// </summary>
    /// <returns>the result</returns>
    public override string GetLastError()
    {
      string Result = "";
      // The resource strings below are looked up under the current UI culture. Setting it here
      // makes the message follow the wizard's chosen culture, and the thread keeps this culture
      // after the method returns.
      Thread.CurrentThread.CurrentUICulture = UpgradeWiz.CultureToUse;
      switch (m_LastError)
      {
        case (int)eMsgErr.ErrLastException:
          // A null exception text becomes a single space rather than an empty string.
          Result = (m_LastException == null ? " " : m_LastException);
          break;
        case (int)eMsgErr.ErrAccessDenied:
          Result = Resources.ERRACCESSDENIED;
          break;
        case (int)eMsgErr.ErrInternalError:
          Result = Resources.ERRINTERNALERROR;
          break;
        case (int)eMsgErr.ErrBadMsgID:
          Result = Resources.ERRBADCONFIGURATIONADMINMSGID;
          break;
        case (int)eMsgErr.ErrBadType:
          Result = Resources.ERRBADTYPE;
          break;
        case (int)eMsgErr.ErrBadLength:
          Result = Resources.ERRBADLENGTH;
          break;
        case (int)eMsgErr.ErrSessionTimeout:
          Result = Resources.ERRSESSIONTIMEOUT;
          break;
        case (int)eMsgErr.ErrDataLock:
          Result = Resources.ERRDATALOCK;
          break;
        case (int)eMsgErr.ErrDataUnlock:
          Result = Resources.ERRDATAUNLOCK;
          break;
        case (int)eMsgErr.ErrDataStorageLocked:
          Result = Resources.ERRDATASTORAGELOCKED;
          break;
        case (int)eMsgErr.ErrBadDataFormat:
          Result = Resources.ERRBADDATAFORMAT;
          break;
        case (int)eMsgErr.ErrSystemBusy:
          Result = Resources.ERRSYSTEMBUSY;
          break;
        case (int)eMsgErr.ErrServiceUnavailable:
          Result = Resources.ERRSERVICEUNAVAILABLE;
          break;
        case (int)eMsgErr.ErrProtocolTimeout:
          Result = Resources.ERRPROTOCOLTIMEOUT;
          break;
        case (int)eMsgErr.ErrBadOID:
          Result = Resources.ERRBADOID;
          break;
        case (int)eMsgErr.ErrDataCheckFailed:
          Result = Resources.ERRDATACHECKFAILED;
          break;
        case (int)eMsgErr.ErrUnsupportedCmd:
          Result = Resources.ERRUNSUPPORTEDCMD;
          break;
        case (int)eMsgErr.ErrNotAllowed:
          Result = Resources.ERRNOTALLOWED;
          break;
        // Error data needs at least 5 bytes. Byte 2 holds the licence type, and bytes 3 and 4 hold
        // the allocation, high byte first. With fewer bytes the generic message is used.
        case (int)eMsgErr.ErrLicenceOverAllocation:
          // the licence type and the allocation are carried in the error data
          if (m_LastErrorData != null && m_LastErrorData.Length >= 5)
          {
            // Starts as the unknown-licence text, which stays in place for any type byte no case
            // matches, such as 0, 1 or values above 52.
            string sType = Resources.LICENCEUNKNOWN;
            switch (m_LastErrorData[2])
            {
              case (int)eLicType.LicenceReceptionists:
                sType = Resources.LICENCECCCWOC;
                break;
              case (int)eLicType.LicenceVmPorts:
                sType = Resources.LICENCEVMPORTS;
                break;
              case (int)eLicType.LicenceVmRecordingAdmin:
                sType = Resources.LICENCEVMRECORDINGSADMIN;
                break;
              case (int)eLicType.LicenceEmbeddedVoicemailPorts:
                sType = Resources.LICENCEEMBEDDEDVOICEMAILCHANNELS;
                break;
              case (int)eLicType.LicenceUsrTeleworker:
                sType = Resources.LICENCEUSRTELEWORKER;
                break;
              case (int)eLicType.LicenceUsrMobile:
                sType = Resources.LICENCEUSRMOBILE;
                break;
              case (int)eLicType.LicenceUsrOffice:
                sType = Resources.LICENCEUSROFFICE;
                break;
              case (int)eLicType.LicenceFlareLite:
                sType = Resources.LICENCEFLARELITE;
                break;
              case (int)eLicType.LicenceTTSPro:
                sType = Resources.LICENCETTSPRO;
                break;
              case (int)eLicType.LicenceIPSec:
                sType = Resources.LICENCEIPSEC;
                break;
              case (int)eLicType.LicenceUsrPower:
                sType = Resources.LICENCEUSRPOWER;
                break;
              case (int)eLicType.LicenceCCRAgent:
                sType = Resources.LICENCESBCCAGENT;
                break;
              case (int)eLicType.LicenceCCRSupervisor:
                sType = Resources.LICENCESBCCMANAGER;
                break;
              case (int)eLicType.LicenceIPPhones:
                sType = Resources.LICENCEIPPHONES;
                break;
              case (int)eLicType.LicenceIPTrunckChannels:
                sType = Resources.LICENCEIPTRUNKCHANNELS;
                break;
              case (int)eLicType.LicenceSIPTrunckChannels:
                sType = Resources.LICENCESIPTRUNKCHANNELS;
                break;
              case (int)eLicType.LicenceUPRIChannels:
                sType = Resources.LICENCEUPRICHANNELS;
                break;
              case (int)eLicType.LicenceCTILinkPro:
                sType = Resources.LICENCETAPICC;
                break;
              case (int)eLicType.LicenceWavUser:
                sType = Resources.LICENCEWAV;
                break;
              case (int)eLicType.LicenceIPEndpoints:
                sType = Resources.LICENCEIPENDPOINTS;
                break;
              case (int)eLicType.LicenceUsrCentralized:
                sType = Resources.LICENCEUSRCENTRALIZED;
                break;
              case (int)eLicType.LicenceEssential:
                sType = Resources.LICENCESYSESSENTIAL;
                break;
              case (int)eLicType.LicenceAdvanced:
                sType = Resources.LICENCESYSADVANCED;
                break;
              case (int)eLicType.LicencePreferred:
                sType = Resources.LICENCEVMPROR8;
                break;
              case (int)eLicType.LicenceServerEdition:
                sType = Resources.LICENCEBUSINESSEDITION;
                break;
              case (int)eLicType.LicenceBranding:
                sType = Resources.LICENCEBRANDING;
                break;
              case (int)eLicType.LicenceWebCollaboration:
                sType = Resources.LICENCEWEBCOLLABORATION;
                break;
              case (int)eLicType.LicenceSMTrunkChannels:
                sType = Resources.LICENCESMTRUNKCHANNELS;
                break;
              case (int)eLicType.LicenceSoftwareUpgrade:
                sType = Resources.LICENCESOFTWAREUPGRADE;
                break;
              case (int)eLicType.LicenceSmallSiteSoftwareUpgrade:
                sType = Resources.LICENCESMALLSITESOFTWAREUPGRADE;
                break;
              case (int)eLicType.LicenceSoftwareUpgradeforRussia:
                sType = Resources.LICENCESOFTWAREUPGRADEFORRUSSIA;
                break;
              case (int)eLicType.LicenceWebLMModel9_1:
                sType = Resources.LICENCEWEBLMMODEL9_1;
                break;
              case (int)eLicType.LicenceGaldeviaMacSoftphone:
                sType = Resources.LICENCEAVAYAMACSOFTPHONE;
                break;
              case (int)eLicType.LicenceServerEditionforRussiaR9_1:
                sType = Resources.LICENCESERVEREDITIONFORRUSSIAR9_1;
                break;
              case (int)eLicType.LicenceBranchSystem:
                sType = Resources.LICENCEBRANCHSYSTEM;
                break;
              case (int)eLicType.LicenceGaldeviaContactCenterSelect:
                sType = Resources.LICENCEAVAYACONTACTCENTERSELECT;
                break;
              case (int)eLicType.LicenceVMProTTSScansoft:
                sType = Resources.LICENCEVMPROTTSSCANSOFT;
                break;
              case (int)eLicType.LicenceVMProTTSGeneric:
                sType = Resources.LICENCEVMPROTTSGENERIC;
                break;
              case (int)eLicType.LicenceUMSWebServices:
                sType = Resources.LICENCEUMSWEBSERVICES;
                break;
              case (int)eLicType.LicenceJalvaNoSelect:
                sType = Resources.LICENCEJALVANOSELECT;
                break;
              case (int)eLicType.LicenceServerEditionUpgrade:
                sType = Resources.LICENCESERVEREDITIONUPGRADE;
                break;
              case (int)eLicType.LicenceAllowVirtualization:
                sType = Resources.LICENCEALLOWVIRTUALIZATION;
                break;
              case (int)eLicType.LicenceGaldeviaLegacySoftphone:
                sType = Resources.LICENCEAVAYALEGACYSOFTPHONE;
                break;
              case (int)eLicType.LicenceDevlink3ExternalRec:
                sType = Resources.LICENCEDEVLINK3EXTERNALRECORDER;
                break;
              case (int)eLicType.LicenceUsrBasic:
                sType = Resources.LICENCEUSRBASIC;
                break;
              case (int)eLicType.LicenceMediaEncryptionDisable:
                sType = Resources.LICENCEMEDIAENCRYPTIONDISABLE;
                break;
              case (int)eLicType.LicenceCallAnalytics:
                sType = Resources.LICENCECALLANALYTICS;
                break;
              case (int)eLicType.LicenceVmPortsSE:
                sType = Resources.LICENCEVMPORTSSE;
                break;
              case (int)eLicType.LicenceBasicEditionUpg:
                sType = Resources.LICENCEBASICEDITIONUPG;
                break;
              case (int)eLicType.LicenceWlmCentralized:
                sType = Resources.LICENCEWLMCENTRALIZED;
                break;
              case (int)eLicType.LicenceVmMediaManager:
                sType = Resources.LICENCEVMMEDIAMANAGER;
                break;
            }
          // Big-endian 16-bit value: for example, bytes 0x01 and 0x2C give 256 + 44 = 300.
          int iAllocation = (m_LastErrorData[3] << 8) + m_LastErrorData[4];
          // The allocation goes into placeholder {0} of the formatted resource and the licence
          // name into {1}.
          Result = string.Format(Resources.ERRLICENCEOVERALLOCATIONFORMATTED, iAllocation, sType);

          }
          else
          {
            Result = Resources.ERRLICENCEOVERALLOCATION;
          }
          break;
        case (int)eMsgErr.ErrLicenceRestricted:
          Result = Resources.ERRLICENCERESTRICTED;
          break;
        case (int)eMsgErr.ErrLicenceServerError:
          Result = Resources.ERRLICENCESERVERERROR;
          break;
        case (int)eMsgErr.ErrLicenceNoWebLMLicense:
          Result = Resources.ERRLICENCENOWEBLM;
          break;
        case (int)eMsgErr.ErrLicenceServerChange:
          Result = Resources.ERRLICENCERESERVERCHANGE;
          break;
        default:
          // Codes not handled here, such as NoError, ErrCommsTimeout, ErrLastError and any unknown
          // value, fall through to the base class text.
          Result = base.GetLastError();
          break;
      }
      return Result;
    }
    #endregion

    #region IPOConfigServiceAccess

    /// <summary>
    /// Get the Configuration Access Rights
    /// </summary>
    /// <returns>An array of unsigned 32 bit values specifying access rights as numbered in the section "Access Associated With Users".</returns>
		public long[] GetConfigurationAccess()
		{
			// An empty array is returned if the command fails, and HasRights treats an empty array
			// as having no rights.
			long[] lValue = new long[0];
			byte[] bReq = new byte[0];
			byte[] bAck;
			if(SwitchCommand(eConfigurationAdminMsgID.GetConfigurationAccess, 0, ref bReq, out bAck)==true)
			{
				// The response is read as 4-byte words, and any 1 to 3 trailing bytes that do not
				// make up a full word are ignored.
				int iIndex = bAck.Length / 4;
				lValue = new long[iIndex];
				// Default big endian - insensitive to architecture
				for (int i = 0; i<iIndex; i++)
				{
					// Each new array element starts at 0, so adding a byte and then shifting left
					// by 8 builds the word high byte first.
					lValue[i] += bAck[i*4+0];
					lValue[i] <<= 8;
					lValue[i] += bAck[i*4+1];
					lValue[i] <<= 8;
					lValue[i] += bAck[i*4+2];
					lValue[i] <<= 8;
					lValue[i] += bAck[i*4+3];
					// Avoid unsigned to signed conversions
					lValue[i] = lValue[i] & 0x7fffffff;
				}
			}
      // For example, the bytes 80 00 00 05 build 0x80000005; the 0x7fffffff mask drops the top bit
      // and leaves 5. Bit 31 of any right is therefore always lost.
      return lValue;
		}

    /// <summary>
    /// Check if the user has a specific access right
    /// </summary>
    /// <param name="rights">rights array</param>
    /// <param name="right">managed service access type</param>
    /// <returns>true if the user has rights</returns>
    public static bool HasRights(long[] rights, ManagedConfigServiceAccessType right)
		{
			// Only the first word of the rights array is tested, so rights in later words are
			// never seen.
			if(rights.Length == 0)return false;
			// The right's enum value is used as a bit mask. For example, rights[0] = 5 with a
			// right of 4 gives 4, which is non-zero, so the result is true; with a right of 2 it
			// gives 0, so the result is false.
			long value = rights[0] & (int)right;
			bool bRet = (value!=0);
			return bRet; 
		}
    #endregion
  }
}
