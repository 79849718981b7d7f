/*
 * Holds a password-change record and turns it into a flat byte array. The three string setters cap
 * their values at 127 characters, so each string encodes to at most 254 bytes of big-endian
 * UTF-16. Pack writes a leading type byte, then the user name, old password and new password, each
 * followed by a two-byte zero terminator. The largest possible output is therefore 1 + 3 × 254 + 6
 * = 769 bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{

    /// <summary>
    /// encapsulates a security password type structure
    /// </summary>
    internal sealed class SecurityPasswordType
    {

        private ePasswordType m_Type = ePasswordType.SecurityAdministrator;         // stored as byte lead byte/character

        private String m_UserName;                      // stored as 2-byte character array 

        private String m_OldPassword;           // stored as 2-byte character array 

        private String m_NewPassword;           // stored as 2-byte character array 


        public ePasswordType PasswordType
        { get { return m_Type; } set { m_Type = value; } }

        public String UserName
        { 
            get 
            { 
                return m_UserName; 
            } 
            set 
            {
                m_UserName = value;
                // The length check counts UTF-16 characters, so a 200-character name is stored as
                // its first 127 characters.
                if (m_UserName.Length > 127)
                    m_UserName = m_UserName.Substring(0, 127);
            }
        }


        public String OldPassword
        { 
            get 
            { 
                return m_OldPassword; 
            } 
            set
            {
                m_OldPassword = value;
                if (m_OldPassword.Length > 127)
                    m_OldPassword = m_OldPassword.Substring(0, 127);
            }
        }

        public String NewPassword
        {
            get
            {
                return m_NewPassword;
            }
            set
            {
                m_NewPassword = value;
                if (m_NewPassword.Length > 127)
                    m_NewPassword = m_NewPassword.Substring(0, 127);
            }
        }

        /// <summary>
        /// Sizes the buffer exactly: one type byte, the three encoded strings and three two-byte
        /// terminators. For UserName "ab", OldPassword "x" and NewPassword "" that is 1 + 4 + 2 + 0
        /// + 6 = 13 bytes. A null UserName encodes as nothing, so only its terminator follows the
        /// type byte.
        /// </summary>
        public void Pack(out byte[] raw)
        {
            int iIndex = 0;

            byte[] userName = new byte[0];

            if (UserName != null)
                userName = Encoding.BigEndianUnicode.GetBytes(UserName);

            byte[] empty = { 0, 0 };

            byte[] oldPassword = new byte[0];

            oldPassword = Encoding.BigEndianUnicode.GetBytes(this.OldPassword);

            byte[] newPassword = new byte[0];

            newPassword = Encoding.BigEndianUnicode.GetBytes(this.NewPassword);

            raw = new byte[1 + userName.Length + oldPassword.Length + newPassword.Length + (empty.Length * 3)];

            // The cast keeps only the low 8 bits of the enum value.
            raw[iIndex] = (byte)m_Type;
            iIndex++;

            if (userName.Length != 0)
            {
                userName.CopyTo(raw, iIndex);
                iIndex += userName.Length;
            }

            empty.CopyTo(raw, iIndex);
            iIndex += empty.Length;

            oldPassword.CopyTo(raw, iIndex);
            iIndex += oldPassword.Length;

            empty.CopyTo(raw, iIndex);
            iIndex += empty.Length;

            newPassword.CopyTo(raw, iIndex);
            iIndex += newPassword.Length;

            empty.CopyTo(raw, iIndex);
            iIndex += empty.Length;

        }
    }
}
