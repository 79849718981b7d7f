/*
 * Pairs a service security level with display text, either given by the caller or chosen from
 * resource strings by the static switch. The constructor that takes only the level runs that
 * switch once. Both fields are then read only through the properties.
 */
using Galdevia.JalvaNo.SecurityManager.DataServices;
using Galdevia.JalvaNo.SecurityManager.Properties;

namespace Galdevia.JalvaNo.SecurityManager
{
    internal class ServiceSecurityLevelHelper
    {
        private string m_ServiceSecurityText = null;
        private eServiceSecurityLevel m_ServiceSecurity;

        public eServiceSecurityLevel ServiceSecurityValue
        {
            get { return m_ServiceSecurity; }
        }

        public string ServiceSecurityText
        {
            get { return m_ServiceSecurityText; }
        }

        /// <summary>
        /// The given text is stored as is and is not checked against the level, so the text and the
        /// value can disagree.
        /// </summary>
        public ServiceSecurityLevelHelper(string strText, eServiceSecurityLevel ServiceSecurity)
        {
            m_ServiceSecurityText = strText;
            m_ServiceSecurity = ServiceSecurity;
        }

        public ServiceSecurityLevelHelper(eServiceSecurityLevel ServiceSecurity)
        {
            m_ServiceSecurity = ServiceSecurity;
            m_ServiceSecurityText = GetTextForSecurityLevel(m_ServiceSecurity);
		}

		/// <summary>
		/// Each listed level maps to its own resource string. A level not in the switch, such as a
		/// value cast from an undefined integer, falls through and returns an empty string, never
		/// null.
		/// </summary>
		public static string GetTextForSecurityLevel(eServiceSecurityLevel ServiceSecurity)
		{
			string strText = "";

			switch (ServiceSecurity)
			{
				case eServiceSecurityLevel.Unsecure:
					{
						strText = Resources.SERVICESECURITYLEVELUNSECURE;
						break;
					}
				case eServiceSecurityLevel.Unsecure_And_Secure:
					{
						strText = Resources.SERVICESECURITYLEVELUNSECURE_AND_SECURE;
						break;
					}
				case eServiceSecurityLevel.Low_Security:
					{
						strText = Resources.SERVICESECURITYLEVELLOW;
						break;
					}
				case eServiceSecurityLevel.Medium_Security:
					{
						strText = Resources.SERVICESECURITYLEVELMEDIUM;
						break;
					}
				case eServiceSecurityLevel.High_Security:
					{
						strText = Resources.SERVICESECURITYLEVELHIGH;
						break;
					}
				case eServiceSecurityLevel.Low_Security_Custom:
					{
						strText = Resources.SERVICESECURITYLEVELLOWCUSTOM;
						break;
					}
				case eServiceSecurityLevel.Low_Security_Required_Signed:
					{
						strText = Resources.SERVICESECURITYLEVELLOWREQUIREDSIGNED;
						break;
					}
				case eServiceSecurityLevel.Disabled:
					{
						strText = Resources.SERVICESECURITYLEVELDISABLED;
						break;
					}
			}

			return strText;
		}
    }
}
