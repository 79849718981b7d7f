/*
 * Pairs a configuration certificate entry with an X509Certificate2 built from the entry's bytes,
 * shows the certificate's common name as its text, and offers a static conversion from an
 * X509Certificate2 back into an entry.
 */
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;
using Galdevia.JalvaNo.SecurityManager;

namespace Galdevia.JalvaNo.SecurityManager
{
    internal class X509Certificate2Helper
    {
        System.Security.Cryptography.X509Certificates.X509Certificate2 m_xcert;
        ManagedCfgSecCertificateEntry m_cert;
        public X509Certificate2Helper(ManagedCfgSecCertificateEntry  cert)
        {
            // The entry's CertificateData is copied element by element into a byte array;
            // X509Certificate2 throws a CryptographicException for bytes it cannot parse, so a bad
            // entry fails here.
            byte[] rawData;
            rawData = (byte[])cert.CertificateData.ToArray(typeof(byte));
            m_xcert = new System.Security.Cryptography.X509Certificates.X509Certificate2(rawData);
            m_cert = cert;
        }
        /// <summary>
        /// The certificate's raw bytes from GetRawCertData are copied into an ArrayList, and a new
        /// entry is built from that list with the PFX encoding value.
        /// </summary>
        public static ManagedCfgSecCertificateEntry X509toManagedCertificate(System.Security.Cryptography.X509Certificates.X509Certificate2 cert)
        {
            System.Collections.ArrayList certificateData = new System.Collections.ArrayList();
            certificateData.AddRange(cert.GetRawCertData());
            System.Security.Cryptography.X509Certificates.X509ContentType xcontentType = System.Security.Cryptography.X509Certificates.X509Certificate2.GetCertContentType((byte[])certificateData.ToArray(typeof(byte)));
            return new ManagedCfgSecCertificateEntry(ManagedX509CertificateEncoding.PFX, certificateData);
        }
        public string Text
        {
            get
            {
                return SecurityValidation.GetCommonName(this.m_xcert);
            }
        }
        public System.Security.Cryptography.X509Certificates.X509Certificate2 Value
        {
            get
            {
                return m_xcert;
            }
        }
        public ManagedCfgSecCertificateEntry ManagedCfgSecCertificate
        {
            get
            {
                return m_cert;
            }
        }
    }
}
