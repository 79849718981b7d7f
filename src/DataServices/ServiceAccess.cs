using System;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using UpgdWiz;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    // Notes on a typical sequence of message exchanges:
    // O1        //New connection
    //// SMA->I    1 Ready
    // O2        //Connection requested
    // I->SMA    2 Ready
    // O2.1      //Login requested
    // SMA->I    2 AccessRequest
    // O2.2      //Response/Login 1st pass:PWLEN=0                                     request challenge
    // I->SMA    3 Challenge
    // O2.3      //Response/Login 2nd pass after challenge:PWLEN=system password length
    // SMA->I    4 Response
    // O2.4      //Beginning of connection life
    // I->SMA    5 AccessResult       
    // O3        //Use of connection
    // O4        //Connection end on timeout or command
    // SMA->I    1 Ready


    /// <summary>
    /// SMALoginType. Is this a request to read the config or write it?
    /// </summary>
    public enum SMALoginType
    {
        /// <summary>
        /// Sent with the login to say which access the session needs; SecurityWrite also covers
        /// reading.
        /// </summary>
        ConfigRead,      //Not currently used
        ConfigWrite,     //Not currently used
        SecurityRead,    //To read certificates only
        SecurityWrite,    //To read and write certificates
        SessionClose
    }

    /// <summary>
    /// For SMA referred mode what local referred type are we configured to use?
    /// </summary>
    public enum SMAReferredModeVal
    {
        /// <summary>
        /// Values are fixed at 1 to 3 rather than left to default numbering, so they must not be
        /// renumbered.
        /// </summary>
        Local = 1,                  // Local              - Local operation and no referral capability
        Referred = 2,               // LocalReferred      - Referred operation only
        ReferredFallbackLocal = 3   // LocalReferredBackup- Referred operation with local fallback
    }

    /// <summary>
    /// Error code enumeration
    /// </summary>
    public enum eCause
    {
        // Connection establishment failure causes
        NoCause = 0x01,
        /// <summary>
        /// Codes below 0x64 are aging warnings; AccessDenied and the codes above it are failures to
        /// connect.
        /// </summary>
        PasswordAging = 0x02,
        AccountAging = 0x03,
        CertificateAging = 0x04,
        AccessDenied = 0x64,
        PasswordExpired = 0X6E,
        AccountAged = 0X6F,
        PasswordChange = 0x70,
        AccountIdle = 0x71,
        LockedPassword = 0x72,

        /// <summary>
        /// The numeric values are explicit and gaps are left between them, so new causes must take
        /// unused numbers without shifting existing ones.
        /// </summary>
        AccountLocked = 0x78,

        InUse = 0x82,
        InUseLocked = 0x8C,
        InENMUseLocked = 0x8F,
        /// <summary>
        /// FirmwareUnlicensed (0x98) falls between LicenseExceeded and NoCommonCapability in value,
        /// although it is listed after them.
        /// </summary>
        LicenseExceeded = 0x96,
        NoCommonCapability = 0xA0,
        FirmwareUnlicensed = 0x98,
        PasswordNotAvailable = 0xDC,
        PasswordInProgress = 0xDD,
    }

    // Definitions of password values

    /// <summary>
    /// Enumeration of the different classes of password within the system
    /// </summary>
    public enum ePasswordType
    {
        /// <summary>
        /// Starts at 1 with explicit values, so no password type maps to 0.
        /// </summary>
        SecurityAdministrator = 0x01, // Separate Security password
        ServiceUser = 0x02, // Separate Service password
        SystemPassword = 0x03,
        VMPassword = 0x04,
        MonitorPassword = 0x05
    }

    /// <summary>
    /// Enumeration of code values that identify a particular service request when an 'Application' or 'Applications' feature is supported in the
    /// messaging environment.
    /// </summary>
    public enum eApplicationID
    {
        /// <summary>
        /// Zero means no application, so the real applications start at 1.
        /// </summary>
        NullApplication = 0x00,
        SecurityManager = 0x01,
        JalvaNoManager = 0x02,
        SystemStatusApplication = 0x03,
        UpgradeWizard = 0x04,
        DeltaServer = 0x05,
        PhoneManager = 0x06,
        SoftConsole = 0x07,
        SBCC = 0x08,
        PA = 0x09,
        ENM = 0x0A,
        HTTPClient = 0x0B,
        HTTPIPDectClient = 0x0C,
        GaldeviaAuraSystemManager = 0x0D,
        WebBasedAdmin = 0x0e,
        JalvaNoMMManager = 0x0f,
        JalvaNoWebControlPanel = 0x10
    }

    internal enum eIPOVariant
    {
        /// <summary>
        /// The numbers are fixed explicitly, so reordering the members leaves the values unchanged.
        /// </summary>
        IP403 = 1, // combination form #1
        IP406 = 2, // combination form #2 SoftConsole 5.1 and earlier
        IP406v2 = 3, // combination form #3 SoftConsole 5.2 and later
        IP412 = 4, // combination form #4
        IPSOE = 5                  //added this option to enable users logging in to IP500 SOE
    }

    internal enum eServiceAccessMessageCode
    {
        /// <summary>
        /// Values follow the order of the login exchange described above: ready, request,
        /// challenge, response, result.
        /// </summary>
        access_ready = 0x01, // start of the login
        /// <summary>
        /// The first request is sent with a zero password length to ask for a challenge.
        /// </summary>
        access_request = 0x02, // expected to make initial login request
        challenge = 0x03, // challenge from IP Office
        /// <summary>
        /// The response carries the system password length, and the result message then begins the
        /// connection.
        /// </summary>
        response = 0x04, // response to challenge
        result = 0x05 // success or failure message from IP Office
    }

    /// <summary>
    /// Enumeration of the possible values of the Service Type code supported in the messaging environment.
    /// </summary>
    public enum eServiceID
    {
        Configuration = 0x01,
        ProgramCode = 0x02,
        SystemStatusInterface = 0x03,
        DirectoryListing = 0x04, // not applicable to control unit side
        /// <summary>
        /// 0x06 is left unused, so HTTP is 0x07.
        /// </summary>
        SecurityAdministrator = 0x05,
        HTTP = 0x07,
        WebServices = 0x08, // for the file IO in the next version of SMGR
        DirectWebsocketContainer = 0x09, // a container unit, reached first through its websocket service
        ServiceAccessWeb = 0x0A
    }

    /// <summary>
    /// Enumeration of the values for the Status code in the messaging environment.
    /// </summary>
    public enum eStatus
    {
        /// <summary>
        /// Only two status values exist, so anything that is not Succeeded counts as Failed.
        /// </summary>
        Succeeded = 0x01,
        Failed = 0x02
    }

    /// <summary>
    /// SMAAdvancedCommand
    /// </summary>
    public enum SMAAdvancedCommand
    {
        /// <summary>
        /// Members after the first take implicit values 1 to 7, so inserting a member shifts every
        /// later value.
        /// </summary>
        ImmediateReboot = 0,
        RebootWhenFree,
        TimedReboot,
        Shutdown,
        EraseConfig,
        EraseSecurityConfig,
        StopMemoryCard,
        StartMemoryCard
    }
}
