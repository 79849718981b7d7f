using System.Collections;
using System.Xml.Serialization;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// The rights a group holds on one service, keyed by the service's GUID.
    /// </summary>
    public class ManagedCfgSecSARGroupEntry
    {
        public string ServiceGuid { get; set; }
        public uint ServiceAccessFlags { get; set; }
    }

    /// <summary>
    /// A rights group: a name and the rights it holds on each service.
    /// </summary>
    public class ManagedCfgSecSARGroup
    {
        public string GUID { get; set; } = System.Guid.NewGuid().ToString();
        public string GroupName { get; set; } = string.Empty;

        [XmlArrayItem(typeof(ManagedCfgSecSARGroupEntry))]
        public ArrayList ManagedCfgSecSARGroupEntries { get; set; } = new ArrayList();

        private ManagedCfgSecSARGroupEntry GetEntry(string serviceGuid, bool bCreate)
        {
            foreach (ManagedCfgSecSARGroupEntry entry in ManagedCfgSecSARGroupEntries)
            {
                if (entry.ServiceGuid == serviceGuid)
                    return entry;
            }
            if (!bCreate)
                return null;
            ManagedCfgSecSARGroupEntry newEntry = new ManagedCfgSecSARGroupEntry();
            newEntry.ServiceGuid = serviceGuid;
            ManagedCfgSecSARGroupEntries.Add(newEntry);
            return newEntry;
        }

        /// <summary>
        /// Adds the rights bits to what the group holds on svc.
        /// </summary>
        public bool AddRights(ManagedCfgSecService svc, uint rights)
        {
            GetEntry(svc.GUID, true).ServiceAccessFlags |= rights;
            return true;
        }

        /// <summary>
        /// Removes the rights bits; false when the group held nothing on svc.
        /// </summary>
        public bool RevokeRights(ManagedCfgSecService svc, uint rights)
        {
            ManagedCfgSecSARGroupEntry entry = GetEntry(svc.GUID, false);
            if (entry == null)
                return false;
            entry.ServiceAccessFlags &= ~rights;
            return true;
        }

        /// <summary>
        /// True when the group holds every bit of rights on svc.
        /// </summary>
        public bool HasRights(ManagedCfgSecService svc, uint rights)
        {
            ManagedCfgSecSARGroupEntry entry = GetEntry(svc.GUID, false);
            return entry != null && (entry.ServiceAccessFlags & rights) == rights;
        }

        /// <summary>
        /// True when the group holds any right on the service with this GUID.
        /// </summary>
        public bool HoldsAnyRights(string serviceGuid)
        {
            ManagedCfgSecSARGroupEntry entry = GetEntry(serviceGuid, false);
            return entry != null && entry.ServiceAccessFlags != 0;
        }

        /// <summary>
        /// Replaces the operator rights (bits 0xFFFF00) that the group holds on svc with those of
        /// rights; the other bits, the configuration rights among them, are kept.
        /// </summary>
        public bool SetUserRights(ManagedCfgSecService svc, uint rights)
        {
            ManagedCfgSecSARGroupEntry entry = GetEntry(svc.GUID, true);
            entry.ServiceAccessFlags = (entry.ServiceAccessFlags & ~OperatorRights) | (rights & OperatorRights);
            return true;
        }

        private const uint OperatorRights = 0xFFFF00u;
    }
}
