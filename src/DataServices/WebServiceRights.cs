namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    /// <summary>
    /// Handles the security rights assigned on the IP Office for the Web Services interface
    /// </summary>
    public class WebServiceRights
    {
        #region Private nested classes

        /// <summary>
        /// Security rights sit in the low byte and config rights in the second byte.
        /// </summary>
        private enum WebServicesRights : long
        {
            WSSecurityReadAll = 0x00000001,
            WSSecurityWriteAll = 0x00000002,

            WSConfigReadAll = 0x00000100,
            WSConfigWriteAll = 0x00000200,
        }


        #endregion

        public WebServiceRights()
        {

        }

        #region Public method
        /// <summary>
        /// Interprets the security rights for the current user and operation denoted in the 
        /// logintype param
        /// </summary>
        public static bool CheckUserRights(long rights, SMALoginType logintype)
        {
            // Zero grants nothing for any login type.
            if (rights == 0)
                return false;
            long grantedRights = 0;
            // A login type without a case leaves grantedRights at 0 and is refused.
            switch (logintype)
            {                 
                case SMALoginType.ConfigRead:
                    // Example: rights 0x301 pass ConfigRead (0x100 set) but fail SecurityWrite
                    // (0x2 clear).
                    grantedRights =  (long)WebServicesRights.WSConfigReadAll & rights;
                    break;
                case SMALoginType.ConfigWrite:
                    grantedRights = (long)WebServicesRights.WSConfigWriteAll & rights;
                    break;
                case SMALoginType.SecurityRead:
                    grantedRights = (long)WebServicesRights.WSSecurityReadAll & rights;
                    break;
                case SMALoginType.SecurityWrite:
                    grantedRights = (long)WebServicesRights.WSSecurityWriteAll & rights;
                    break;
                
            }
            // Any set bit left after masking counts as granted.
            return (grantedRights == 0 ) ? false: true;
        }
        #endregion
    }
}
