/*
 * Carries the outcome of a login attempt back to the caller. In Login, iRet holds the connection
 * result, and ServiceAccess is set only when iRet is 1. A -3 secure-cancel result is moved into
 * iUnsecureCancel and iRet becomes -2. A -1 result copies the client's certificate error into
 * CertificateError. A failed container websocket step also sets iRet to -2.
 */
using System;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    public class ServiceAccessHost
    {
        public ServiceAccessHost()
        {

        }

        public ServiceAccessHost(IPOServiceAccess serviceAccess, Int32 iRet) 
        {
            ServiceAccess = serviceAccess;
            this.iRet = iRet;
        }

        private IPOServiceAccess m_ServiceAccess;
        public IPOServiceAccess ServiceAccess
        {
            get
            {
                return m_ServiceAccess;
            }
            set
            {
                this.m_ServiceAccess = value;
            }
        }

        private Int32 m_iRet;
        public Int32 iRet
        {
            get
            {
                return m_iRet;
            }
            set
            {
                this.m_iRet = value;
            }
        }

        private Int32 m_iUnsecureCancel;
        public Int32 iUnsecureCancel
        {
            get
            {
                return m_iUnsecureCancel;
            }
            set
            {
                this.m_iUnsecureCancel = value;
            }
        }

        private string m_CertificateError;
        public string CertificateError
        {
            get
            {
                return m_CertificateError;
            }
            set
            {
                this.m_CertificateError = value;
            }
        }

    }
}
