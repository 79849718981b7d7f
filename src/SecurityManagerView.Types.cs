/*
 * Holds the shared constants, static state and enums of the security manager view, along with
 * small types used around it. The lookup collections fill fixed lists of level/description pairs
 * in their constructors and return the live list to callers. CRawRights packs a GUID string and a
 * 32-bit rights value into a fixed 78-byte record and can unpack such a record again;
 * SelectedServiceRights keeps its GUID and rights in one of these. SecurityServer's Create methods
 * build empty DataTables with fixed columns, and each Populate method expects a table of the
 * matching shape. CertCollection and Section are plain data holders; CertCollection adds two
 * checks on its string fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager.Iterfaces;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class SecurityManagerView : UserControl, ISecurityManagerView, IViewBase
    {
        #region HelpContext

        /// <summary>
        /// Every member has an explicit number, and the numbers are not consecutive, so reordering
        /// or inserting members never changes an existing value; a new member needs its own
        /// explicit number.
        /// </summary>
        public enum HelpContextEnum
        {
            SEC_OVERVIEW = 32101,
            SEC_DEFAULT_SECURITY_USERS = 32102,
            SEC_LOAD_AND_SAVE_SECURITY_SETINGS = 32103,
            SEC_GENERAL_SETTINGS = 32104,
            SEC_SYSTEM_SETTINGS = 32105,
            SEC_LEGACY_APPLICATIONS = 32106,
            SEC_SERICES_SETTINGS = 32107,
            SEC_RIGHTS_GROUPS_SETTINGS = 32108,
            SEC_CONFIGURATION_RIGHTS = 32109,
            SEC_ADMINISTRATION_RIGHTS = 32110,
            SEC_SERVICEUSER_GROUP_MEMBERSHIP = 32111,
            SEC_SSA_RIGHTS = 32112,
            SEC_RIGHTS_GROUPS_ENHANCEDTSPI = 5022,
            SEC_RIGHTS_GROUPS_HTTP = 7060,
            SEC_SYSTEM_CERTIFICATE = 80102,
            SEC_SERVICES_WEBSERVICE = 80103,
            SEC_SERVICES_EXTERNAL = 9401,
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Format identifier text; being static readonly, one value is shared by every view and is
        /// set once when the type initializes.
        /// </summary>
        public static readonly string Mgr32ObjectFormat = "IP Office Security Object 3.2";
        
        /// <summary>
        /// Starts as the empty string rather than null, so it can be tested with IsNullOrEmpty or
        /// compared without a null check; being static, one value is shared by every view instance.
        /// </summary>
        static string m_primarySysEndPoint = string.Empty;
        /// <summary>
        /// Static flags shared by every view instance; they start false and nothing in this file
        /// sets or resets them.
        /// </summary>
        public static bool isGroupMembershipChanged = false;
        public static bool isUserMembershipChanged = false;
        /// <summary>
        /// Static, so all view instances see the same AppData; it starts null and is not assigned
        /// here.
        /// </summary>
        private static AppData m_appData = null;

        #endregion

        #region ENUM

        /// <summary>
        /// Only the OK member is zero; any other value is an error, so a check for success only
        /// needs to compare against WsErrorCode_OK.
        /// </summary>
        enum WsAuthProfileErrorCode
        {
            WsErrorCode_OK = 0,
            WsErrorCode_InternalError = 1,

            WsErrorCode_AuthProfValidation = 814,
            WsErrorCode_AuthProfAdminAndSecadminSame = 815
        };

        #endregion
    }

    #region CollectionClasses

    /// <summary>
    /// Keeps a fixed list of domain ID/name pairs built in the constructor; the nested Domain type
    /// is read-only once created.
    /// </summary>
    internal class DomainCollection
    {
        internal class Domain
        {
            uint m_DomainID; 
            string m_DomainName;

            internal Domain(uint domainID, string domainName)
            {
                m_DomainID = domainID;
                m_DomainName = domainName;
            }

            public uint DomainID
            {
                get
                {
                    return m_DomainID;
                }
            }

            public string DomainName
            {
                get
                {
                    return m_DomainName;
                }
            }
        }

        List<Domain> m_DomainCol = new List<Domain>();

        /// <summary>
        /// Returns the same list object each time, so anything a caller adds or removes is seen by
        /// every later reader of this instance.
        /// </summary>
        public List<Domain> DomainCol
        {
            get
            {
                return m_DomainCol;
            }
        }

        /// <summary>
        /// Each new instance holds exactly four domains with IDs 1 to 4, in that order.
        /// </summary>
        public DomainCollection()
        {
            m_DomainCol.Add(new Domain(1, "Domain 1?"));
            m_DomainCol.Add(new Domain(2, "Domain 2?"));
            m_DomainCol.Add(new Domain(3, "Domain 3?"));
            m_DomainCol.Add(new Domain(4, "Domain 4?"));
        }
    }

    /// <summary>
    /// Keeps the authentication levels as level/description pairs; entries cannot change after
    /// construction, though the list itself can.
    /// </summary>
    internal class ClientServerAuthenticationLevelCollection
    {
        internal class AuthenticationLevel
        {
            uint m_uilevel;
            string m_strDescription;

            public uint Level
            {
                get
                {
                    return m_uilevel;
                }
            }

            public string Description
            {
                get
                {
                    return m_strDescription;
                }
            }


            internal AuthenticationLevel(uint uiLevel, string strDescription)
            {
                m_uilevel = uiLevel;
                m_strDescription = strDescription;
            }

        }
        List<AuthenticationLevel> m_AuthenticationLevel = new List<AuthenticationLevel>();

        public List<AuthenticationLevel> AuthenticationLevelCol
        {
            get
            {
                return m_AuthenticationLevel;
            }
        }

        /// <summary>
        /// Levels 0 to 2 are added in ascending order, so a list index equals the level value, e.g.
        /// index 2 is level 2.
        /// </summary>
        public ClientServerAuthenticationLevelCollection()
        {
            m_AuthenticationLevel.Add(new AuthenticationLevel(0, "None"));
            m_AuthenticationLevel.Add(new AuthenticationLevel(1, "server certificate check"));
            m_AuthenticationLevel.Add(new AuthenticationLevel(2, "client & server certificate check"));
        }
    }

    /// <summary>
    /// Same pattern as the authentication levels: immutable level/description entries in a list the
    /// caller can modify.
    /// </summary>
    internal class MACAlgorithmCollection
    {
        internal class MACAlgorithm
        {
            uint m_uilevel;
            string m_strDescription;

            public uint Level
            {
                get
                {
                    return m_uilevel;
                }
            }

            public string Description
            {
                get
                {
                    return m_strDescription;
                }
            }


            internal MACAlgorithm(uint uiLevel, string strDescription)
            {
                m_uilevel = uiLevel;
                m_strDescription = strDescription;
            }

        }
        List<MACAlgorithm> m_MACAlgorithmCol = new List<MACAlgorithm>();

        public List<MACAlgorithm> MACAlgorithmCol
        {
            get
            {
                return m_MACAlgorithmCol;
            }
        }

        /// <summary>
        /// Levels 0, 1 and 2 are added in order, so index and level match.
        /// </summary>
        public MACAlgorithmCollection()
        {
            m_MACAlgorithmCol.Add(new MACAlgorithm(0, "None"));
            m_MACAlgorithmCol.Add(new MACAlgorithm(1, "Medium (MD5)"));
            m_MACAlgorithmCol.Add(new MACAlgorithm(2, "Strong (SHA-1)"));
        }
    }

    /// <summary>
    /// Holds encryption level/description pairs in the same way as the other lookup collections.
    /// </summary>
    internal class EncryptionCollection
    {
        internal class EncryptionLevel
        {
            uint m_uilevel;
            string m_strDescription;

            public uint Level
            {
                get
                {
                    return m_uilevel;
                }
            }

            public string Description
            {
                get
                {
                    return m_strDescription;
                }
            }

            internal EncryptionLevel(uint uiLevel, string strDescription)
            {
                m_uilevel = uiLevel;
                m_strDescription = strDescription;
            }

        }
        List<EncryptionLevel> m_EncryptionLevelCol = new List<EncryptionLevel>();

        public List<EncryptionLevel> EncryptionLevelCol
        {
            get
            {
                return m_EncryptionLevelCol;
            }
        }

        /// <summary>
        /// Only two entries are added, levels 0 and 1, so index and level match.
        /// </summary>
        public EncryptionCollection()
        {
            m_EncryptionLevelCol.Add(new EncryptionLevel(0, "None"));
            m_EncryptionLevelCol.Add(new EncryptionLevel(1, "What are the levels in here"));
        }
    }

    /// <summary>
    /// The fields are internal and public-writable within the assembly, so SelectedServiceRights
    /// sets them directly rather than through a constructor.
    /// </summary>
    internal class CRawRights
    {
        internal string m_guid;
        internal string m_service;
        internal UInt32 m_Rights;

        /// <summary>
        /// Leaves the GUID and service as null and the rights as 0 until they are assigned.
        /// </summary>
        public CRawRights()
        {
        }

        public CRawRights(string strGUID, string strService, UInt32 uiRights)
        {
            m_guid = strGUID;
            m_service = strService;
            m_Rights = uiRights;
        }

        /// <summary>
        /// The packed form is 78 bytes: the GUID text after its 2-byte byte-order mark, then the
        /// rights in 4 bytes at offset 74. The MemoryStream wraps that fixed array, so it cannot
        /// grow past that length.
        /// </summary>
        public byte[] Raw
        {
            get
            {
                // 78 = 2 bytes of byte-order mark + 36 GUID characters × 2 bytes + 4 bytes of
                // rights; the GUID text therefore ends exactly at offset 74.
                byte[] bytes = new byte[78];

                // Wrapping the existing array means writes go straight into the returned bytes;
                // the stream cannot grow, so text longer than the array throws instead of
                // extending it.
                MemoryStream memStream = new MemoryStream(bytes);
                System.Text.Encoding memEncoding = System.Text.Encoding.BigEndianUnicode;
                // The writer emits the encoding's byte-order mark at the start of the stream,
                // which is why the GUID text begins at offset 2.
                StreamWriter streamWriter = new StreamWriter(memStream, memEncoding, 36);

                streamWriter.Write(m_guid);
                // Flush must come before the Array.Copy below so all buffered text is in the array
                // first; a 36-character GUID fills bytes 2 to 73, and a shorter one leaves zero
                // bytes before offset 74.
                streamWriter.Flush();
                // BitConverter uses the machine's byte order, so on a little-endian machine a
                // rights value of 5 becomes 05 00 00 00 at bytes 74 to 77, even though the text
                // before it is big-endian.
                Array.Copy(BitConverter.GetBytes(m_Rights), 0, bytes, 74, 4);

                return bytes;
            }
            set
            {
                System.Text.Encoding memEncoding = System.Text.Encoding.BigEndianUnicode;
                // The stream reads the caller's array in place; the array is not copied.
                MemoryStream memStream = new MemoryStream(value);

                // The reader decodes the incoming bytes as UTF-16 big-endian with a 36-character
                // buffer and no byte-order-mark detection, so the bytes must already be in that
                // encoding; the encoding's own mark, which the getter writes, is skipped.
                StreamReader streamReader = new StreamReader(memStream, memEncoding, false, 36);

                // One slot larger than the 36 characters read, so the buffer always ends in at
                // least one '\0' that the trim below removes.
                char[] guidChars = new char[37];

                // Reads at most 36 characters, which after the skipped mark covers bytes 2 to 73
                // and stops before the rights field.
                streamReader.ReadBlock(guidChars, 0, 36);

                // Zero bytes decode to '\0', so a record written from a 30-character GUID yields
                // 30 characters plus six '\0' and the spare slot, and trimming restores the
                // 30-character string.
                m_guid = new string(guidChars).TrimEnd('\0');
                // The rights value is taken from the 4 bytes at offset 74, so the input array must
                // hold at least 78 bytes or an ArgumentException is thrown.
                uint uiRights = BitConverter.ToUInt32(value, 74);
                // The service name is not part of the packed record, so setting Raw leaves
                // m_service unchanged.
                m_Rights = uiRights;
            }
        }
    }

    /// <summary>
    /// Pairs a rights code with its description; both are fixed at construction.
    /// </summary>
    internal class Rights
    {
        uint m_uiRights;
        string m_strRightsDescription;

        public Rights(uint uiCode, string strDescription)
        {
            m_uiRights = uiCode;
            m_strRightsDescription = strDescription;
        }

        public uint Code
        {
            get
            {
                return m_uiRights;
            }
        }

        public string Description
        {
            get
            {
                return m_strRightsDescription;
            }
        }
    }

    /// <summary>
    /// Its list of available rights does not depend on ServiceName or Guid; those two are set
    /// separately and start null.
    /// </summary>
    internal class AvailableServiceRights
    {
        string m_ServiceName;
        string m_Guid;
        List<Rights> m_Rights = new List<Rights>();

        /// <summary>
        /// Every instance starts with the same four rights, codes 1 to 4, whatever service it is
        /// later assigned to.
        /// </summary>
        public AvailableServiceRights()
        {
            m_Rights.Add(new Rights(1, "Write to Service1"));
            m_Rights.Add(new Rights(2, "Read to Service1"));
            m_Rights.Add(new Rights(3, "Delete to Service1"));
            m_Rights.Add(new Rights(4, "Modify to Service1"));
        }

        /// <summary>
        /// Returns the live list, so callers can add or remove rights on this instance.
        /// </summary>
        public List<Rights> AvailableRights
        {
            get
            {
                return m_Rights;
            }
        }

        public string ServiceName
        {
            get
            {
                return m_ServiceName;
            }
            set
            {
                m_ServiceName = value;
            }
        }

        public string Guid
        {
            get
            {
                return m_Guid;
            }
            set
            {
                m_Guid = value;
            }
        }
    }

    /// <summary>
    /// Keeps its GUID and rights in a CRawRights record, so they can be packed with that type's Raw
    /// layout; the record's service field is never set here and stays null.
    /// </summary>
    internal class SelectedServiceRights
    {
        /// <summary>
        /// Created with each instance, so Guid and Rights can be read or set without a null check;
        /// a default instance reports a null GUID and rights 0.
        /// </summary>
        CRawRights m_Rights = new CRawRights();

        public SelectedServiceRights()
        {
        }

        /// <summary>
        /// Writes straight into the record's internal fields instead of building a new CRawRights.
        /// </summary>
        public SelectedServiceRights(string guid, uint rights)
        {
            m_Rights.m_guid = guid;
            m_Rights.m_Rights = rights;
        }

        public string Guid
        {
            get
            {
                return m_Rights.m_guid;
            }
            set
            {
                m_Rights.m_guid = value;
            }
        }

        public uint Rights
        {
            get
            {
                return m_Rights.m_Rights;
            }
            set
            {
                m_Rights.m_Rights = value;
            }
        }
    }

    #endregion

    #region SecurityServer

    /// <summary>
    /// Create methods only define columns and return empty tables; each Populate method then adds
    /// fixed rows to a table of the matching shape and returns false if adding them throws.
    /// </summary>
    internal class SecurityServer
    {
        // TESTING

        public DataTable CreateServices()
        {
            // Columns added by name alone are string columns, and the Populate method fills them
            // in this order: GUID first, then description.
            DataTable dtServices = new DataTable("Services");
            dtServices.Columns.Add("ServiceGUID");
            dtServices.Columns.Add("Description");

            return dtServices;
        }

        public DataTable CreateServiceRights()
        {
            DataTable dtServiceRights = new DataTable("ServiceRights");
            dtServiceRights.Columns.Add("ServiceGUID");
            // Right and RightEnabled are typed columns, unlike the untyped string columns beside
            // them.
            dtServiceRights.Columns.Add("Right", Type.GetType("System.UInt32"));
            dtServiceRights.Columns.Add("Description");
            dtServiceRights.Columns.Add("RightEnabled", Type.GetType("System.Boolean"));

            return dtServiceRights;
        }

        public DataTable CreateGroups()
        {
            DataTable dtGroups = new DataTable("Groups");
            dtGroups.Columns.Add("GroupGUID");
            dtGroups.Columns.Add("Description");

            return dtGroups;
        }

        public DataTable CreateUsers()
        {
            DataTable dtUsers = new DataTable("Users");
            dtUsers.Columns.Add("UserGUID");
            dtUsers.Columns.Add("Description");

            return dtUsers;
        }

        /// <summary>
        /// The table is only added to and never replaced, so callers see the rows through their own
        /// reference; the table needs at least the two columns from CreateServices, in that order.
        /// </summary>
        public bool PopulateAvailableServices(ref DataTable dtServices)
        {
            bool bResult = false;

            try
            {
                // Rows.Add copies the array's values into a new row, so the same array can be
                // overwritten and added again for each service.
                String[] fields = { "CC511A85-8AAD-444e-AD33-5F85B16A7458", "Directory List Service" };
                dtServices.Rows.Add(fields);

                fields[0] = ("963F45C8-EAFD-4a35-B5E7-9DB3C3782A0D");
                fields[1] = ("Configuration Service");
                dtServices.Rows.Add(fields);

                fields[0] = ("FD877922-5369-4da2-8DF8-12DC34D4D2AE");
                fields[1] = ("SSI Service");
                dtServices.Rows.Add(fields);

                fields[0] = ("A16ECFFC-1594-4ef5-BC2B-F0D8D1E4B849");
                fields[1] = ("PC Partner Service");
                dtServices.Rows.Add(fields);

                fields[0] = ("98510609-C1D4-4685-B47D-E3711245C040");
                fields[1] = ("Program Code Service");
                dtServices.Rows.Add(fields);

                fields[0] = ("4FDD282B-D07C-406b-AC6C-891690E2A0BE");
                fields[1] = ("Enhanced Conferencing Service");
                dtServices.Rows.Add(fields);

                fields[0] = ("F8A91E31-2E98-4b79-A78E-9CEE4F60A2C6");
                fields[1] = ("SysMonitor Service");
                dtServices.Rows.Add(fields);

                // Reached only when every row was added; if an add throws, the rows added before
                // it stay in the table and the method returns false.
                bResult = true;

            }
            catch (Exception e)
            {
                // Failures are only traced and turned into a false result; no exception reaches
                // the caller.
                Trace.WriteLine(e.Message);
            }

            return bResult;
        }

        /// <summary>
        /// Expects the column names from CreateServiceRights; each GUID gets rights numbered from
        /// 1, so a right is identified by its GUID and number together.
        /// </summary>
        public bool PopulateServiceRights(ref DataTable dtServiceRights)
        {
            bool bResult = false;

            try
            {
                // NewRow takes the table's schema, so a misspelled column name here throws and is
                // caught below.
                DataRow drNew = dtServiceRights.NewRow();
                drNew["ServiceGUID"] = "CC511A85-8AAD-444e-AD33-5F85B16A7458";
                drNew["Right"] = 1;
                drNew["Description"] = "Read Directory";
                drNew["RightEnabled"] = true;
                dtServiceRights.Rows.Add(drNew);

                drNew = dtServiceRights.NewRow();
                drNew["ServiceGUID"] = "CC511A85-8AAD-444e-AD33-5F85B16A7458";
                drNew["Right"] = 2;
                drNew["Description"] = "Write Directory";
                drNew["RightEnabled"] = false;
                dtServiceRights.Rows.Add(drNew);

                drNew = dtServiceRights.NewRow();
                drNew["ServiceGUID"] = "CC511A85-8AAD-444e-AD33-5F85B16A7458";
                drNew["Right"] = 3;
                drNew["Description"] = "Read Locations";
                drNew["RightEnabled"] = true;
                dtServiceRights.Rows.Add(drNew);

                drNew = dtServiceRights.NewRow();
                drNew["ServiceGUID"] = "CC511A85-8AAD-444e-AD33-5F85B16A7458";
                drNew["Right"] = 4;
                drNew["Description"] = "Write Locations";
                drNew["RightEnabled"] = false;
                dtServiceRights.Rows.Add(drNew);

                drNew = dtServiceRights.NewRow();
                drNew["ServiceGUID"] = "963F45C8-EAFD-4a35-B5E7-9DB3C3782A0D";
                drNew["Right"] = 1;
                drNew["Description"] = "Read Configuration";
                drNew["RightEnabled"] = false;
                dtServiceRights.Rows.Add(drNew);

                drNew = dtServiceRights.NewRow();
                drNew["ServiceGUID"] = "963F45C8-EAFD-4a35-B5E7-9DB3C3782A0D";
                drNew["Right"] = 2;
                drNew["Description"] = "Write Configuration";
                drNew["RightEnabled"] = true;
                dtServiceRights.Rows.Add(drNew);

                drNew = dtServiceRights.NewRow();
                drNew["ServiceGUID"] = "963F45C8-EAFD-4a35-B5E7-9DB3C3782A0D";
                drNew["Right"] = 3;
                drNew["Description"] = "Read Other Configuration";
                drNew["RightEnabled"] = false;
                dtServiceRights.Rows.Add(drNew);

                drNew = dtServiceRights.NewRow();
                drNew["ServiceGUID"] = "963F45C8-EAFD-4a35-B5E7-9DB3C3782A0D";
                drNew["Right"] = 4;
                drNew["Description"] = "Write Other Configuration";
                drNew["RightEnabled"] = true;
                dtServiceRights.Rows.Add(drNew);

                bResult = true;

            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }

            return bResult;
        }

        /// <summary>
        /// Expects the columns from CreateGroups; adds four groups, and if any add throws the
        /// method returns false with the earlier rows kept.
        /// </summary>
        public bool PopulateGroups(ref DataTable dtGroups)
        {
            bool bResult = false;

            try
            {
                DataRow drNew = dtGroups.NewRow();
                drNew["GroupGUID"] = "D1C70CDB-F8D0-472a-9842-BC6779FB3EDD";
                drNew["Description"] = "Administrator";
                dtGroups.Rows.Add(drNew);

                drNew = dtGroups.NewRow();
                drNew["GroupGUID"] = "192548FF-7846-4f33-B9F6-073677AF6D24";
                drNew["Description"] = "Guest";
                dtGroups.Rows.Add(drNew);

                drNew = dtGroups.NewRow();
                drNew["GroupGUID"] = "37EFAA11-C071-447f-BBCD-12F50734CB4A";
                drNew["Description"] = "Developer";
                dtGroups.Rows.Add(drNew);

                drNew = dtGroups.NewRow();
                drNew["GroupGUID"] = "D75CD080-83E8-4253-8919-821630A7DDA3";
                drNew["Description"] = "HelpDesk";
                dtGroups.Rows.Add(drNew);

                bResult = true;

            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }

            return bResult;
        }

        /// <summary>
        /// Expects the columns from CreateUsers; adds four users and follows the same true/false
        /// and partial-row rules as the other Populate methods.
        /// </summary>
        public bool PopulateUsers(ref DataTable dtUsers)
        {
            bool bResult = false;

            try
            {
                DataRow drNew = dtUsers.NewRow();

                drNew["UserGUID"] = "BB9A79A8-4518-4b5f-BC67-2882F0F23BB9";
                drNew["Description"] = "Sample User 1";
                dtUsers.Rows.Add(drNew);

                drNew = dtUsers.NewRow();

                drNew["UserGUID"] = "7C2B3F7A-0FBB-404f-A823-F17CEEC386E5";
                drNew["Description"] = "Sample User 2";
                dtUsers.Rows.Add(drNew);

                drNew = dtUsers.NewRow();

                drNew["UserGUID"] = "E5C0F346-7551-488a-85B0-1A1261438933";
                drNew["Description"] = "Sample User 3";
                dtUsers.Rows.Add(drNew);

                drNew = dtUsers.NewRow();
                drNew["UserGUID"] = "5F180D90-AF9A-4588-B029-E06227B5C643";
                drNew["Description"] = "Another";
                dtUsers.Rows.Add(drNew);

                bResult = true;

            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }

            return bResult;
        }
    }

    #endregion

    /// <summary>
    /// Plain holder for certificate load results; its fields are public and start null, so a new
    /// instance reports no private key and counts as loaded.
    /// </summary>
    public class CertCollection
    {
        public ManagedPrivateKeyType privateKeyType;
        public X509Certificate2 IDCertificate;
        public List<X509Certificate2> TCSCertificates;
        public string privateKey;
        public string errorMsg;
        public string privateKeyErrorMsg;

        /// <summary>
        /// True only when privateKey is non-null and non-empty; the private key type and
        /// privateKeyErrorMsg are not consulted.
        /// </summary>
        public bool HasPrivateKey()
        {
            return !string.IsNullOrEmpty(privateKey);
        }

        /// <summary>
        /// True when errorMsg is null or empty; privateKeyErrorMsg does not affect the result, so a
        /// key error alone still counts as a successful load.
        /// </summary>
        public bool LoadedSuccesfully()
        {
            return string.IsNullOrEmpty(errorMsg);
        }
    }

    #region FileStuff

    /// <summary>
    /// Pairs a section name with its text; both fields are public and can change after
    /// construction.
    /// </summary>
    public class Section
    {
        public string Name;
        public string Content;

        public Section(string Name, string Content)
        {
            this.Name = Name;
            this.Content = Content;
        }
    }

    #endregion
}
