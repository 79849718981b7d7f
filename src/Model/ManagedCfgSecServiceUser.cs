using System.Collections;
using System.Xml.Serialization;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// A service user: name, password, account status and the rights groups it belongs to.
    /// </summary>
    public class ManagedCfgSecServiceUser
    {
        public string GUID { get; set; } = System.Guid.NewGuid().ToString();
        public string UserName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public eManagedUserAccountStatus AccountStatus { get; set; }

        /// <summary>
        /// GUIDs of the rights groups the user belongs to.
        /// </summary>
        [XmlArrayItem(typeof(string))]
        public ArrayList GroupGuids { get; set; } = new ArrayList();
    }
}
