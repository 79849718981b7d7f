/*
 * Wraps a ManagedCertificateCheckLevel for display in a list, taking its text from the resources
 * and comparing wrappers by level alone.
 */
using System;
using System.Windows.Forms;

namespace Galdevia.JalvaNo.SecurityManager
{
    public class UICertificateCheckLevels : IEquatable<UICertificateCheckLevels>
    {
        private ManagedCertificateCheckLevel m_Level;
        public UICertificateCheckLevels(ManagedCertificateCheckLevel ccl)
        {
            this.m_Level = ccl;
        }

        public string Text
        {
            get
            {
                // The lookup key is the level's enum name; ResourceManager.GetString returns null
                // when no resource has that name.
                return Galdevia.JalvaNo.SecurityManager.Properties.Resources.ResourceManager.GetString(m_Level.ToString());
            }
        }

        public ManagedCertificateCheckLevel Level
        {
            get
            {
                return m_Level;
            }
        }

        public bool Equals(UICertificateCheckLevels other)
        {
            if (other == null) 
                return false;
            return this.m_Level == other.m_Level;
        }



    }
}
