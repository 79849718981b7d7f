/*
 * Pairs an application ID with display text, either given by the caller or looked up from resource
 * strings by the static mapping below. Both values are set once in a constructor and are only read
 * afterwards.
 */
using Galdevia.JalvaNo.SecurityManager.DataServices;
using Galdevia.JalvaNo.SecurityManager.Properties;

namespace Galdevia.JalvaNo.SecurityManager
{
    internal class ServiceAccessSourceHelper
    {
        /// <summary>
        /// This stays null only when the first constructor is passed null text.
        /// </summary>
        private string m_ServiceAccessSourceText = null;
        private eApplicationID m_ServiceAccessSource = eApplicationID.NullApplication; // == All

        public eApplicationID ServiceAccessSourceValue
        {
            get { return m_ServiceAccessSource; }
        }

        public string ServiceAccessSourceText
        {
            get { return m_ServiceAccessSourceText; }
        }

        public ServiceAccessSourceHelper(string strText, eApplicationID accessSource)
        {
            m_ServiceAccessSourceText = strText;
            m_ServiceAccessSource = accessSource;
        }

        /// <summary>
        /// The text is derived from the ID, so an ID with no resource mapping gives an empty string
        /// rather than null.
        /// </summary>
        public ServiceAccessSourceHelper(eApplicationID accessSource)
        {
            m_ServiceAccessSource = accessSource;
            m_ServiceAccessSourceText = GetTextForServiceAccessSource(m_ServiceAccessSource);
		}

		public static string GetTextForServiceAccessSource(eApplicationID accessSource)
		{
			string strText = "";

			switch (accessSource)
			{
				case eApplicationID.NullApplication:
					{
						strText = Resources.ACCESSSOURCEALL;
						break;
					}
				case eApplicationID.ENM:
					{
						strText = Resources.ACCESSSOURCEENM;
						break;
					}
				case eApplicationID.GaldeviaAuraSystemManager:
					{
						strText = Resources.ACCESSSOURCESMGR;
						break;
					}
				case eApplicationID.JalvaNoMMManager:
					{
						strText = Resources.ACCESSSOURCEMMMANAGER;
						break;
					}
				// WebBasedAdmin gets no resource text, like any ID not listed here, so the result
				// for it is the initial empty string.
				case eApplicationID.WebBasedAdmin:
					{
						break;
					}
			}

			return strText;
		}
	}
}
