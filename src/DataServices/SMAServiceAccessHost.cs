using System;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    /// <summary>
    /// Data Object used by the Host Service. Defines the status of the Certificate Validation
    /// and throws back the errors from the service. Also returns the status of the service
    /// security access status.
    /// </summary>
    public class SMAServiceAccessHost
    {
        /// <summary>
        /// Starts empty so ErrString reads as an empty string rather than null until set; the
        /// setter itself accepts null.
        /// </summary>
        private string m_ErrString = string.Empty;
        /// <summary>
        /// These fields start at 0, and the account status at the enum's zero value, until
        /// assigned; no range checks are made here.
        /// </summary>
        private int m_iRet;
        private int m_iErrCode;
        private eManagedUserAccountStatus m_iAccountStatus;
        private int m_iMinPwdComplexity;
        private int m_iMinPwdLen;
        private int m_iReferredVal;

        /// <summary>
        /// Status of the Certificate Validation (Return value)
        /// </summary>
        public int iRet
        {
            get
            {
                return m_iRet;
            }
            set { m_iRet = value; }
        }
        
        /// <summary>
        /// Error code for the return error
        /// </summary>
        public int iErrCode
        {
            get { return m_iErrCode; }
            set { m_iErrCode = value; }
        }

        /// <summary>
        /// Error description string for the return error
        /// </summary>
        public string ErrString
        {
            get { return m_ErrString; }
            set { m_ErrString = value; }
        }

        /// <summary>
        /// Additional description or reason of validation failure
        /// </summary>
        public int iReferredVal
        {
            get { return m_iReferredVal; }
            set { m_iReferredVal = value; }
        }
        /// <summary>
        /// Access status of the service
        /// </summary>
        public eManagedUserAccountStatus iAccountStatus
        {
            get { return m_iAccountStatus; }
            set { m_iAccountStatus = value; }
        }
       
        /// <summary>
        /// Minimum password complexity set on the IP Office
        /// </summary>
        public int iMinPwdComplexity
        {
            get { return m_iMinPwdComplexity; }
            set { m_iMinPwdComplexity = value; }
        }

        /// <summary>
        /// Minimum password requirements set on the IP Office
        /// </summary>
        public int iMinPwdLen
        {
            get { return m_iMinPwdLen; }
            set { m_iMinPwdLen = value; }
        }
    
    }//SMAServiceAccessHost ends here
}
