/*
 * Builds the login request sent to the IP Office services and packs a three-part version into six
 * bytes. IPOAccessRequestManager reads the version of the assembly that defines its runtime type.
 * Its two static entry points each create a fresh instance, which fills an AccessRequest with an
 * application ID, that version as an IPOVersion, an access type, capability bytes and a one-byte
 * user info array. IPOVersion moves a major byte, a minor byte and a 32-bit build number to and
 * from a byte buffer in big-endian order.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    /// <summary>
    /// class to encode a version number
    /// </summary>
    public sealed class IPOVersion
    {
        public Byte m_major = 0;
        public Byte m_minor = 0;
        public UInt32 m_buildnumber = 0;

        public IPOVersion()
        {
            m_major=0;
            m_minor=0;
            m_buildnumber =0;
        }

        public IPOVersion(byte major, byte minor, UInt32 buildNumber)
        {
            m_major = major;
            m_minor = minor;
            m_buildnumber = buildNumber;
        }

        /// <summary>
        /// Reads six bytes from offset: major, then minor, then the build number as four big-endian
        /// bytes, each shifted in one at a time. A short or null buffer makes a read throw, which
        /// is logged and returned as false. Fields assigned before the failing read keep their new
        /// values.
        /// </summary>
        public Boolean UnPack(Byte[] raw, UInt32 offset)
        {
            Boolean bRet = false;
            try
            {
                m_major = raw[offset + 0];
                m_minor = raw[offset + 1];
                m_buildnumber = raw[offset + 2];
                m_buildnumber <<= 8;
                m_buildnumber += raw[offset + 3];
                m_buildnumber <<= 8;
                m_buildnumber += raw[offset + 4];
                m_buildnumber <<= 8;
                m_buildnumber += raw[offset + 5];
                bRet = true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            return bRet;
        }

        /// <summary>
        /// Writes the same six-byte layout that UnPack reads. Each division moves the wanted byte
        /// into the lowest position, and the byte cast keeps only those 8 bits. For build
        /// 0x01020304 the bytes are 0x01, then 0x0102 cast to 0x02, then 0x010203 cast to 0x03,
        /// then 0x04. An out-of-range offset is logged and returns false.
        /// </summary>
        public Boolean Pack(ref byte[] raw, Int32 offset)
        {
            Boolean bRet = false;
            try
            {
                raw[offset + 0] = m_major;
                raw[offset + 1] = m_minor;
                raw[offset + 2] = (byte)(m_buildnumber / 0x1000000);
                raw[offset + 3] = (byte)(m_buildnumber / 0x10000);
                raw[offset + 4] = (byte)(m_buildnumber / 0x100);
                raw[offset + 5] = (byte)(m_buildnumber % 0x100);
                bRet = true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }

            return bRet;
        }

    }

    /// <summary>
    /// Builds the access requests used to log into the IP Office services.
    /// </summary>
    public class IPOAccessRequestManager
    {
        private System.Version m_Ver;       // holds the version of this class

        /// <summary>
        /// Protected, so callers go through InitialiseSecurity or InitialiseConfiguration, each of
        /// which creates an instance to capture the assembly version.
        /// </summary>
        protected IPOAccessRequestManager()
        {
            Assembly localAssembly = Assembly.GetAssembly(this.GetType());
            m_Ver = localAssembly.GetName().Version;            
        }    

        /// <summary>
        /// Overwrites fields on the passed request and returns that same object, so the caller's
        /// request changes in place. The access type array is stored as given; Login passes one
        /// byte holding the requested rights.
        /// </summary>
        private AccessRequest InitialiseSecurityInt(AccessRequest req, Byte[] accessType)
        {
            req.ApplicationID = eApplicationID.SecurityManager;
            req.ApplicationVersion = new IPOVersion((byte)m_Ver.Major, (byte)m_Ver.Minor, (UInt32)m_Ver.Build);

            req.AccessType = accessType;

            // decimal 31 is security read, security primary write and and security write.
            // decimal 3 is sysmonitor write and monitor owner
            req.Capabilities = new Byte[] {(byte)0x1F,0,(byte)0x3};

            req.UserInfo = new Byte[1];

            return req;
        }

        /// <summary>
        /// Follows the same pattern as InitialiseSecurityInt. It picks the application ID from the
        /// launch settings and uses a fixed one-byte zero access type instead of one from the
        /// caller.
        /// </summary>
        private AccessRequest InitialiseConfigurationInt(AccessRequest req)
        {
            req.ApplicationID = eApplicationID.JalvaNoManager;

            // The application ID defaults to JalvaNoManager; an admin passed on the command line
            // takes priority over the mid-market launch type.
            if (SecurityManagerView.appData != null)
            {
                if(SecurityManagerView.appData.IsAIMAdminPassedAsCommandLineParam)
                {
                    req.ApplicationID = eApplicationID.ENM;
                }
                else if (SecurityManagerView.appData.IsMidMarketLaunchType)
                {
                    req.ApplicationID = eApplicationID.JalvaNoMMManager;
                }
            }
            req.ApplicationVersion = new IPOVersion((byte)m_Ver.Major, (byte)m_Ver.Minor, (UInt32)m_Ver.Build);            

            req.AccessType = new Byte[1];

            // decimal 47 is config read, config owner read, config primary write, config write, security owner read, security read

            req.Capabilities = new Byte[] { (byte)0x2f, 0, (byte)0x03 };

            req.UserInfo = new Byte[1];

            return req;
        }

        public static AccessRequest InitialiseSecurity(AccessRequest req, Byte[] accessType)
        {
            return new IPOAccessRequestManager().InitialiseSecurityInt(req, accessType);
        }

        public static AccessRequest InitialiseConfiguration(AccessRequest req)
        {
            return new IPOAccessRequestManager().InitialiseConfigurationInt(req);
        }
    }

}
