using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    /* Returns ...
     * 
     * A confirmation message for a successful backup 
     * or the standard error code .. the undermentioned is licensing info.
     * */
    public enum CONFIG_BACKUP_SERVICE_ERROR_CODE
    {
        /// <summary>
        /// These codes are warnings returned alongside a backup that otherwise succeeded, not
        /// backup failures.
        /// </summary>
        LICENCE_OVERALLOC = 11811,              //Licence count overallocated warning
        LICENCE_RESTRICTED = 11812,             //Licence time restricted warning
        LICENCE_SERVER_ERR = 11813,             //Error retrieving license server information
        /// <summary>
        /// The codes run in sequence from 11811 to 11815.
        /// </summary>
        LICENCE_SERVER_CHANGE = 11814,          //License server changed
        LICENCE_SERVER_NO_WEBLM_LICENCE = 11815 //Applications are using a license without WebLM details
    }
}
