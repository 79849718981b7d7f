/*
 * Holds a certificate's encoding and bytes, exposes them as ArrayList copies, and compares bytes
 * so duplicates can be found.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// A certificate held in the security settings, as its encoded bytes.
    /// </summary>
    public class ManagedCfgSecCertificateEntry
    {
        public ManagedCfgSecCertificateEntry()
        {
        }

        public ManagedCfgSecCertificateEntry(ManagedX509CertificateEncoding encoding, ArrayList data)
        {
            Encoding = encoding;
            // Every element of data must be a boxed byte, or the conversion throws.
            Data = (byte[])data.ToArray(typeof(byte));
        }

        public ManagedX509CertificateEncoding Encoding { get; set; }

        public byte[] Data { get; set; } = new byte[0];

        [XmlIgnore]
        public ArrayList CertificateData
        {
            get { return new ArrayList(Data); }
        }

        [XmlIgnore]
        public int CertificateSize
        {
            get { return Data.Length; }
        }

        internal bool SameData(ManagedCfgSecCertificateEntry other)
        {
            // Equal Base64 strings mean equal byte sequences.
            return Convert.ToBase64String(Data) == Convert.ToBase64String(other.Data);
        }
    }
}
