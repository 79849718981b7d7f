using System;
using System.Linq;
using System.Diagnostics;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    /// <summary>
    /// This structure is used to hold protocol version flags, variant byte flags and software versions for distiguishing 
    /// between proSys and proTect.
    /// </summary>
    internal sealed class AccessReady
    {
        #region Private fields

        private byte m_protocolVersion;

        private eIPOVariant m_variant;

        /// <summary>
        /// Created up front so IpoVersion is never null, even when unpacking fails.
        /// </summary>
        private IPOVersion m_ipoVersion = new IPOVersion();
  
		#endregion

        #region Constructors

        /// <summary>
        /// Takes a message, stored in a byte array and populates the fields of this object with the values taken from the array.
        /// </summary>
        /// <param name="raw">Raw bytes.</param>
        internal AccessReady(byte[] raw)
        {
            // The result of UnPack is ignored, so a null or short array leaves a partly filled
            // object instead of throwing.
            this.UnPack(raw);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Takes a message, stored in a byte array and populates the fields of this object with the values taken from the array.
        /// </summary>
        /// <param name="raw">Raw bytes.</param>
        /// <returns>True if OK.</returns>
        public bool UnPack(byte[] raw)
        {
            bool b_Rtn = false;
            // Any exception, such as an index error from a too-short array, is traced and
            // swallowed and false is returned, as it is when the array is too short for the
            // version. Fields assigned before the failure keep their new values.
            try
            {
                // Layout: byte 0 is the protocol version, byte 1 the variant, and the version
                // starts at offset 2. Example: {3, 1, ...} gives ProtocolVersion 3 and Variant 1.
                m_protocolVersion = raw[0];
                // The cast does not check that the byte is a defined eIPOVariant member; Variant
                // hands back the raw byte.
                m_variant = (eIPOVariant)raw[1];
                b_Rtn = m_ipoVersion.UnPack(raw, 2);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
            return b_Rtn;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets the protocol version.
        /// </summary>
        public byte ProtocolVersion { get { return m_protocolVersion; } }

        /// <summary>
        /// Gets the variant.
        /// </summary>
        public byte Variant { get { return (byte)m_variant; } }

        /// <summary>
        /// Gets the current IP Office software version.
        /// </summary>
        public IPOVersion IpoVersion
        {
            get
            {
                return m_ipoVersion;
            }
        }
        #endregion
    }
}
