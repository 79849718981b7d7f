/*
 * Reads certificates and private keys from files, pasted text and the Windows certificate store,
 * and puts them into the domain settings as the identity or telephony server certificate or as
 * trusted certificates. A file is first tested for PEM markers. PEM text is split into labelled
 * sections by GetContentsFromCertFile and sorted into identity certificate, key and trusted
 * certificates. Any other file is imported as a binary collection, with a password prompt loop
 * when the import reports the password-failure HRESULT. Both paths return a CertCollection whose
 * errorMsg, IDCertificate, TCSCertificates, privateKey and privateKeyType the callers read. RSA
 * keys are exported through ExportPrivateKey, which sets the shared
 * SecurityValidation.IsPrivateKeyConvertedToBase64 flag that decides the recorded key type;
 * m_CertType, set before the source menu opens, picks the telephony or identity slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager.Properties;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class LocalDomain : UserControl, IHelpDetails
    {
        /// <summary>
        /// Asks the user for one existing certificate file and returns its full path, or null when
        /// the dialog is not closed with OK. With isTCS true the filter offers certificate
        /// extensions including der. Otherwise it offers certificate files plus pfx and p12
        /// containers, which can carry a private key for the identity certificate.
        /// </summary>
        private string GetCertificateFileName(bool isTCS)
        {
            string filename = null;
            OpenFileDialog myFileDialog = new OpenFileDialog();
            myFileDialog.DefaultExt = ".cer";
            string fileFilterString;
            if (isTCS)
            {
                fileFilterString = Resources.CERTIFICATE_FILES + @"(*.cer;*pem;*der;*crt)|*.cer;*pem;*der;*crt";
            }
            else
            {
                fileFilterString = Resources.CERTIFICATE_FILES + @"(*.cer;*pem;*crt)|*.cer;*pem;*crt|" + Resources.PERSONAL_INFORMATION_EXCHANGE + @"(*.pfx)|*.pfx|" + Resources.PKCS12 + @"(*.p12)|*.p12";
            }
            myFileDialog.Filter = fileFilterString;
            myFileDialog.AddExtension = true;
            myFileDialog.CheckFileExists = true;
            myFileDialog.CheckPathExists = true;
            myFileDialog.Multiselect = false;
            // RestoreDirectory puts the process's current directory back after the dialog, so the
            // user's browsing does not move relative paths used elsewhere.
            myFileDialog.RestoreDirectory = true;
            DialogResult eResult = myFileDialog.ShowDialog();
            if (eResult == DialogResult.OK)
            {
                filename = myFileDialog.FileName;
            }
            return filename;
        }

        /// <summary>
        /// Loads a certificate file into a CertCollection, and returns null only when the password
        /// dialog is cancelled. Any failure that remains ends in a new collection carrying
        /// CERTIFICATE_DATA_ERROR; a parse problem the helpers report themselves comes back in
        /// their collection's errorMsg. isTCS true asks for trusted certificates only, false for an
        /// identity certificate with its key and chain.
        /// </summary>
        public CertCollection LoadCertificateFromFileEx(string strFileName, bool isTCS)
        {
            CertCollection collection = null;
            X509Certificate2Collection x509CertColl = new X509Certificate2Collection();
            int error = 0;
            try
            {
                error = 0;
                // PEM detection only looks at .cer, .crt and .pem names with BEGIN and END
                // certificate markers; every other file, such as a DER .cer file, goes to the
                // binary import.
                if (CheckIfFileHasPEMFormat(strFileName))
                {
                    collection = GetCertCollectionFromPEMformattedFile(strFileName, isTCS);
                }
                else
                {
                    // When the file needs a password, this import throws, and the HRESULT that
                    // CertificateImportError returns selects the prompt loop below.
                    x509CertColl.Import(strFileName);
                    collection = GetCertCollectionFromBinaryFile(strFileName, "", x509CertColl, isTCS);
                }
            }
            catch (Exception e)
            {
                // Every exception of either path is reduced to an HRESULT; only the
                // password-failure value gets a second chance below, any other ends in
                // CERTIFICATE_DATA_ERROR.
                error = CertificateImportError(e);
            }
            //check for HRESULT of password failure.
            int nPasswordFailure = -2147024810;
            // Each pass of the loop shows PasswordEntry. OK retries the import with that password;
            // Cancel leaves collection null and error 0. A wrong password again shows
            // CERT_PASSWD_INCORRECT and loops, and any other failure stops the loop with its error
            // kept.
            if (error == nPasswordFailure)
            {
                bool retryAuth = true;

                while (retryAuth)
                {
                    try
                    {
                        PasswordEntry dlgPwdEntry = new PasswordEntry();
                        DialogResult dlgResult = dlgPwdEntry.ShowDialog();
                        if (dlgResult == DialogResult.OK)
                        {
                            string password = dlgPwdEntry.Password;
                            // Exportable is what lets ExportParameters(true) read the private
                            // parts later, when GetCertCollectionFromBinaryFile exports the key.
                            x509CertColl.Import(strFileName, password, X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
                            collection = GetCertCollectionFromBinaryFile(strFileName, password, x509CertColl, isTCS);
                        }
                        // Reached on success and on Cancel alike, so a cancelled prompt returns
                        // null rather than an error collection.
                        error = 0;
                        retryAuth = false;
                    }
                    catch (Exception e)
                    {
                        error = CertificateImportError(e);
                        if (error == nPasswordFailure)
                        {
                            MessageBox.Show(Resources.CERT_PASSWD_INCORRECT, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            retryAuth = false;
                        }
                    }
                }
                if (error != 0)
                {
                    collection = new CertCollection();
                    collection.errorMsg = Resources.CERTIFICATE_DATA_ERROR;
                }
            }
            // A failure before or after the prompt replaces whatever the helpers built with a
            // fresh collection holding only CERTIFICATE_DATA_ERROR.
            if (error != 0)
            {
                collection = new CertCollection();
                collection.errorMsg = Resources.CERTIFICATE_DATA_ERROR;
            }
            return collection;
        }

        /// <summary>
        /// Sorts an already imported binary collection. For an identity import the file is opened
        /// again as a single X509Certificate2 with the password, IndexOf finds the equal entry of
        /// the collection, that entry becomes IDCertificate and every other entry becomes a trusted
        /// certificate. For a trusted import every entry is trusted. An RSA private key of the
        /// identity certificate is exported as base64 PKCS#8 text; export failures go to
        /// privateKeyErrorMsg, not errorMsg.
        /// </summary>
        private CertCollection GetCertCollectionFromBinaryFile(string strFileName, string strPassword, X509Certificate2Collection x509CertColl, bool isTCS)
        {
            CertCollection collection = new CertCollection();
            // Cleared first, so the key type below comes only from this import's export.
            SecurityValidation.IsPrivateKeyConvertedToBase64 = false;
            //populate certificates
            if (x509CertColl != null)
            {
                // Stays -1 for trusted imports and whenever the identity certificate is not
                // located, which keeps the chain loop below from running.
                int certificateIndex = -1;
                if (x509CertColl.Count > 0)
                {
                    try
                    {
                        X509Certificate2 idCertificate = new X509Certificate2();
                        // The empty certificate made on the previous line is replaced here; on the
                        // first, passwordless pass strPassword is an empty string.
                        idCertificate = new X509Certificate2(strFileName, strPassword, X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
                        if (idCertificate != null)
                        {
                            if (isTCS == false)
                            {
                                certificateIndex = x509CertColl.IndexOf(idCertificate);
                                if (certificateIndex < x509CertColl.Count)
                                {
                                    collection.IDCertificate = x509CertColl[certificateIndex];
                                }
                            }
                        }

                    }
                    catch (Exception e)
                    {
                        // Any failure to locate the identity certificate is reported as
                        // CERT_ID_CERT_NOT_FOUND, while the rest of the collection is still sorted
                        // below.
                        Trace.Write("Exception occurred while Importing Certificate from Binary File: " + e.Message);
                        collection.errorMsg = Resources.CERT_ID_CERT_NOT_FOUND;
                    }
                }
                else
                {
                    collection.errorMsg = Resources.CERT_ID_CERT_NOT_FOUND;
                }
                // Example: a trusted import of a file with 3 certificates puts all 3 in
                // TCSCertificates; an identity import of the same file with the identity at index
                // 1 puts entries 0 and 2 there.
                if (isTCS == true)
                {
                    for (int i = 0; i < x509CertColl.Count; i++)
                    {
                        if (collection.TCSCertificates == null)
                            collection.TCSCertificates = new List<X509Certificate2>();
                        collection.TCSCertificates.Add(x509CertColl[i]);
                    }
                }
                else
                {
                    // A collection of one entry leaves TCSCertificates null;
                    // AddTrustedCertificates counts a null list as none added.
                    if (x509CertColl.Count > 1 && certificateIndex != -1)
                    {
                        for (int i = 0; i < x509CertColl.Count; i++)
                        {
                            if (i != certificateIndex)
                            {
                                if (collection.TCSCertificates == null)
                                    collection.TCSCertificates = new List<X509Certificate2>();
                                collection.TCSCertificates.Add(x509CertColl[i]);
                            }
                        }
                    }

                }
                if (collection.IDCertificate != null && collection.IDCertificate.HasPrivateKey)
                {
                    // Only an RSACryptoServiceProvider key is exported; a key of any other type
                    // leaves privateKey and privateKeyErrorMsg both null.
                    Object privateKey = collection.IDCertificate.PrivateKey;
                    if (privateKey is System.Security.Cryptography.RSACryptoServiceProvider)
                    {
                        System.Security.Cryptography.RSACryptoServiceProvider rsa = (System.Security.Cryptography.RSACryptoServiceProvider)privateKey;
                        try
                        {
                            // ExportParameters inside ExportPrivateKey throws when the key is not
                            // exportable; the catch below records that as EXPORT_KEY_FAILURE.
                            string strPrivateKey = ExportPrivateKey(rsa);
                            if (string.IsNullOrEmpty(strPrivateKey))
                            {
                                collection.privateKeyErrorMsg = Resources.EXPORT_KEY_FAILURE;
                            }
                            else
                            {
                                collection.privateKey = strPrivateKey;
                            }
                        }
                        catch
                        {
                            collection.privateKeyErrorMsg = Resources.EXPORT_KEY_FAILURE;
                        }
                    }
                }
            }
            // Runs whether or not a key was found, and the extension test ignores case through
            // ToUpper. Example: a .p12 file is always marked Pkcs8UnEncrypted; a .pfx file is
            // marked so only when ExportPrivateKey ran and set the flag, otherwise Pkcs1.
            if (strFileName.ToUpper().EndsWith(".P12") || SecurityValidation.IsPrivateKeyConvertedToBase64)
            {
                collection.privateKeyType = ManagedPrivateKeyType.Pkcs8UnEncrypted;
            }
            else
            {
                collection.privateKeyType = ManagedPrivateKeyType.Pkcs1;
            }
            return collection;
        }

        /// <summary>
        /// Sorts the sections of a PEM text file. If every section is a certificate, a trusted
        /// import takes all of them and an identity import is refused for lacking a key. Otherwise
        /// the first two sections must be one certificate and one private key in either order: the
        /// certificate section gives IDCertificate from its last entry and trusted certificates
        /// from the ones before, the key section gives privateKey and its type, and each section
        /// from the third on must be another certificate, added as trusted.
        /// </summary>
        private CertCollection GetCertCollectionFromPEMformattedFile(string strFileName, bool isTCS)
        {
            CertCollection collection = new CertCollection();
            // Null when the file has no complete section or its name does not end in .cer, .crt or
            // .pem; that ends in CERT_INVALID_FORMAT_PEM below.
            List<Section> contents = GetContentsFromCertFile(strFileName);
            if (contents != null && contents.Count > 0)
            {
                bool onlyCertificates = true;
                // Both labels count as certificates; one key or any other label makes the file a
                // mixed file.
                foreach (Section section in contents)
                {
                    if (section.Name != "CERTIFICATE" && section.Name != "TRUSTED CERTIFICATE")
                    {
                        onlyCertificates = false;
                    }
                }
                if (onlyCertificates)
                {
                    if (isTCS == true)
                    {
                        collection.TCSCertificates = new List<X509Certificate2>();
                        foreach (Section section in contents)
                        {
                            {
                                // FromBase64String skips the line breaks kept inside the section
                                // content; bad base64 throws here, outside the try, and reaches
                                // the catch of LoadCertificateFromFileEx.
                                byte[] sectionBytes = Convert.FromBase64String(section.Content);
                                try
                                {
                                    X509Certificate2Collection sectionCertColl = new X509Certificate2Collection();
                                    sectionCertColl.Import(sectionBytes);
                                    if (sectionCertColl.Count > 0)
                                    {
                                        foreach (X509Certificate2 cert in sectionCertColl)
                                        {
                                            collection.TCSCertificates.Add(cert);
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    Trace.Write("Exception occurred while reading Cert Collection from Single PEM section : " + e.Message);
                                    // A section that will not import sets the error but the loop
                                    // goes on, so certificates from the good sections stay in
                                    // TCSCertificates.
                                    collection.errorMsg = Resources.CERT_INVALID_FORMAT_PEM;
                                }
                            }
                        }
                    }
                    else
                    {
                        collection.errorMsg = Resources.CERT_INVALID_FORMAT_PEM_NO_PVT_KEY;
                    }
                }
                else
                {
                    // A trusted import of a mixed file needs at least three sections, since the
                    // first two are taken as certificate and key and only later ones are trusted
                    // certificates. Example: a key plus one certificate, 2 sections, is refused
                    // when isTCS is true.
                    if (contents.Count <= 2 && isTCS == true)  // minimum requirement
                    {
                        collection.errorMsg = Resources.CERT_INVALID_FORMAT_PEM;
                    }
                    else
                    {
                        // index ends as the position of the key section: 1 when the certificate
                        // comes first, 0 when it comes second, -1 when neither of the first two is
                        // a certificate.
                        int index = -1;
                        //identify the location of actual certificate that can be validated
                        byte[] mainCertBytes = null;
                        if (contents[0].Name == "CERTIFICATE" || contents[0].Name == "TRUSTED CERTIFICATE")
                        {
                            mainCertBytes = Convert.FromBase64String(contents[0].Content);
                            index = 1;
                        }
                        else if (contents[1].Name == "CERTIFICATE" || contents[1].Name == "TRUSTED CERTIFICATE")
                        {
                            mainCertBytes = Convert.FromBase64String(contents[1].Content);
                            index = 0;
                        }
                        else
                        {
                            collection.errorMsg = Resources.CERT_INVALID_FORMAT_PEM;
                        }
                        if (index == 0 || index == 1)
                        {
                            if (mainCertBytes != null)
                            {
                                try
                                {
                                    X509Certificate2Collection sectionCertColl = new X509Certificate2Collection();
                                    sectionCertColl.Import(mainCertBytes);
                                    if (sectionCertColl.Count > 0)
                                    {
                                        //the identity certificate is taken from the last entry
                                        collection.IDCertificate = sectionCertColl[sectionCertColl.Count - 1];
                                        // Entries before the last go to the trusted list, so a
                                        // certificate section whose bytes import as several
                                        // certificates still yields one identity.
                                        for (int i = 0; i < (sectionCertColl.Count - 1); i++)
                                        {
                                            if (collection.TCSCertificates == null)
                                                collection.TCSCertificates = new List<X509Certificate2>();
                                            collection.TCSCertificates.Add(sectionCertColl[i]);
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    Trace.Write("Exception occurred while reading Cert Collection from Single PEM section : " + e.Message);
                                    collection.errorMsg = Resources.CERT_INVALID_FORMAT_PEM;
                                }
                            }
                        }

                        if (index != -1)
                        {
                            //check that the other section holds the private key
                            if (contents[index].Name == "RSA PRIVATE KEY" || contents[index].Name == "PRIVATE KEY")
                            {
                                // The PEM markers are rebuilt around the stored content so
                                // PrivateKeyPrep can find them and drop the first and last lines;
                                // the content usually starts and ends with a line break, which
                                // puts each marker on a line of its own. Example: label RSA
                                // PRIVATE KEY with content AAAA and BBBB on two lines gives
                                // privateKey AAAABBBB and type Pkcs1Pem.
                                string strPrivateKey = "-----BEGIN " + contents[index].Name + "-----" + contents[index].Content + "-----END " + contents[index].Name + "-----";
                                collection.privateKey = PrivateKeyPrep(strPrivateKey);
                                if (contents[index].Name == "PRIVATE KEY")
                                {
                                    collection.privateKeyType = ManagedPrivateKeyType.Pkcs8UnEncrypted;
                                }
                                else
                                {
                                    collection.privateKeyType = ManagedPrivateKeyType.Pkcs1Pem;
                                }
                            }
                            else
                            {
                                collection.errorMsg = Resources.CERT_INVALID_FORMAT_PEM;
                            }
                        }
                        // Trailing sections are read only when nothing has failed so far; the
                        // first section that is not a certificate stops the loop with
                        // CERT_INVALID_FORMAT_PEM, but certificates added before it stay.
                        if (string.IsNullOrEmpty(collection.errorMsg))
                        {
                            // Starts at 2 because the first two sections were used as certificate
                            // and key.
                            for (int i = 2; i < contents.Count; i++)
                            {
                                if (contents[i].Name == "CERTIFICATE" || contents[i].Name == "TRUSTED CERTIFICATE")
                                {
                                    byte[] sectionBytes = Convert.FromBase64String(contents[i].Content);
                                    if (collection.TCSCertificates == null)
                                        collection.TCSCertificates = new List<X509Certificate2>();
                                    try
                                    {
                                        X509Certificate2Collection sectionCertColl = new X509Certificate2Collection();
                                        sectionCertColl.Import(sectionBytes);
                                        if (sectionCertColl.Count > 0)
                                        {
                                            foreach (X509Certificate2 cert in sectionCertColl)
                                            {
                                                collection.TCSCertificates.Add(cert);
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        Trace.Write("Exception occurred while reading Cert Collection from Single PEM section : " + e.Message);
                                        collection.errorMsg = Resources.CERT_INVALID_FORMAT_PEM;
                                    }
                                }
                                else
                                {
                                    collection.errorMsg = Resources.CERT_INVALID_FORMAT_PEM;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                collection.errorMsg = Resources.CERT_INVALID_FORMAT_PEM;
            }
            return collection;
        }

        /// <summary>
        /// Splits PEM text into Section(label, content) pairs. Each pass finds the next BEGIN
        /// marker, reads the label up to the following five dashes, then needs an END marker with
        /// the same label; the content between the markers, line breaks included, is stored and the
        /// search goes on after the END marker. Returns null when the file name does not end in
        /// .cer, .crt or .pem, the file is empty, or no section matches.
        /// </summary>
        private List<Section> GetContentsFromCertFile(string strFileName)
        {
            List<Section> contents = null;
            //Read File
            try
            {
                if (strFileName.ToUpper().EndsWith(".CER") || strFileName.ToUpper().EndsWith(".CRT") || strFileName.ToUpper().EndsWith(".PEM"))
                {
                    string strContent = System.IO.File.ReadAllText(strFileName);
                    if (strContent != string.Empty)
                    {
                        string sectionBegin = "-----BEGIN ";
                        string sectionBegin1 = "-----";
                        string sectionEnd = "-----END ";
                        string sectionEnd1 = "-----";
                        int beginIndex = 0;
                        while (beginIndex != -1)
                        {
                            beginIndex = strContent.IndexOf(sectionBegin, beginIndex);
                            int sectionStart = beginIndex;
                            // Example: for BEGIN CERTIFICATE, a line MIIB, then END CERTIFICATE,
                            // beginIndex is 0, the label runs from 11 to the dashes at 22 giving
                            // CERTIFICATE, and the content is MIIB with its surrounding line
                            // breaks.
                            int firstIndex = strContent.IndexOf(sectionBegin1, beginIndex + sectionBegin.Length);
                            if (beginIndex != -1 && firstIndex != -1)
                            {
                                int labelStart = beginIndex + sectionBegin.Length;
                                int labelLength = firstIndex - labelStart;
                                string strBeginText = strContent.Substring(labelStart, labelLength);
                                int endIndex = strContent.IndexOf(sectionEnd, firstIndex + sectionBegin1.Length);
                                if (endIndex != -1)
                                {
                                    int lastIndex = strContent.IndexOf(sectionEnd1, endIndex + sectionEnd.Length);
                                    if (lastIndex != -1)
                                    {
                                        labelStart = endIndex + sectionEnd.Length;
                                        labelLength = lastIndex - labelStart;
                                        string strEndText = strContent.Substring(labelStart, labelLength);
                                        // A BEGIN whose END label differs is not stored, and
                                        // beginIndex is left at that BEGIN, so the step below
                                        // moves past it and the search resumes inside the block.
                                        if (strBeginText == strEndText)
                                        {
                                            int dataStartIndex = firstIndex + sectionBegin1.Length;
                                            int DataLength = endIndex - dataStartIndex;
                                            // The next search starts just after the closing dashes
                                            // of the END marker.
                                            beginIndex = lastIndex + sectionEnd1.Length;
                                            if (dataStartIndex < strContent.Length && dataStartIndex + DataLength < strContent.Length)
                                            {
                                                string strData = strContent.Substring(dataStartIndex, DataLength);
                                                if (strData != null)
                                                {
                                                    if (contents == null)
                                                    {
                                                        contents = new List<Section>();
                                                    }
                                                    contents.Add(new Section(strBeginText, strData));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // When no section was stored from this BEGIN, beginIndex still equals
                            // its start; stepping 11 characters past it keeps IndexOf from finding
                            // the same marker again and looping.
                            if (beginIndex != -1 && beginIndex == sectionStart)
                            {
                                beginIndex += sectionBegin.Length;
                            }
                        }
                    }
                }
            }
            catch (ArgumentOutOfRangeException aex)
            {
                // IndexOf throws ArgumentOutOfRangeException when its start lies beyond the text,
                // for instance when no further BEGIN is found in a text under 10 characters; the
                // list read so far, or null, is returned.
                Trace.Write(aex.Message);
            }
            return contents;
        }

        /// <summary>
        /// True for a .cer, .crt or .pem file whose text holds both BEGIN and END markers of a
        /// CERTIFICATE or of a TRUSTED CERTIFICATE block; each marker is looked for on its own. A
        /// file holding only a key block returns false and is tried as binary.
        /// </summary>
        private bool CheckIfFileHasPEMFormat(string strFileName)
        {
            bool bPEMformatFile = false;
            if (strFileName.ToUpper().EndsWith(".CER") || strFileName.ToUpper().EndsWith(".CRT") || strFileName.ToUpper().EndsWith(".PEM"))
            {
                string fileContents = System.IO.File.ReadAllText(strFileName);
                string sectionBegin = "-----BEGIN " + "TRUSTED CERTIFICATE-----";
                string sectionEnd = "-----END " + "TRUSTED CERTIFICATE-----";
                bPEMformatFile = ((fileContents.Contains(sectionBegin) && fileContents.Contains(sectionEnd)) ||
                                        (fileContents.Contains("-----BEGIN CERTIFICATE-----") &&
                                         fileContents.Contains("-----END CERTIFICATE-----")));
            }
            return bPEMformatFile;
        }

        /// <summary>
        /// Lets the user pick one certificate from the personal store of storeLoc and installs it
        /// in the slot m_CertType names. A certificate with an RSA key has the key exported as
        /// base64 PKCS#8 and stored before the certificate. One without a key is refused on version
        /// 8 and higher, otherwise assigned alone through AssignServerCertificate. Exceptions, such
        /// as from a store that does not exist, are left to mnuCertFromStore_Click.
        /// </summary>
        private void AssignJalvaNoServerCertificateFromStore(StoreLocation storeLoc)
        {
            string strPrivateKey = null;
            // Both shared flags are cleared so that IsPrivateKeyConvertedToBase64 reflects only
            // the export below.
            SecurityValidation.CertificateFile = string.Empty;
            SecurityValidation.IsPrivateKeyConvertedToBase64 = false;
            X509Store store = new X509Store(StoreName.My, storeLoc);
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection collection = X509Certificate2UI.SelectFromCollection(store.Certificates, Resources.CERTIFICATE_SELECTION_TITLE, Resources.CERTIFICATE_DOWNLOAD_SELECTION_TEXT, X509SelectionFlag.SingleSelection);
            // A cancelled selection gives an empty collection and skips straight to the final
            // reset.
            if (collection.Count == 1)
            {
                X509Certificate2 cert = collection[0];
                // Validated as a server certificate, so an expiry inside the warning days asks the
                // user.
                bool bFlag = ValidateCerificate(cert, false);
                if (bFlag == true)
                {
                    if (cert.HasPrivateKey)
                    {
                        Object privateKey = cert.PrivateKey;
                        // The as-cast yields null for a key of another type; ExportPrivateKey
                        // returns null for it, which shows EXPORT_KEY_FAILURE.
                        System.Security.Cryptography.RSACryptoServiceProvider rsaWithKeyAccess = privateKey as System.Security.Cryptography.RSACryptoServiceProvider;
                        try
                        {
                            strPrivateKey = ExportPrivateKey(rsaWithKeyAccess);
                            if (string.IsNullOrEmpty(strPrivateKey))
                            {
                                MessageBox.Show(Resources.EXPORT_KEY_FAILURE, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(Resources.EXPORT_KEY_FAILURE, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        rsaWithKeyAccess.ExportParameters(true);
                        // The certificate is stored as its DER bytes, one boxed byte per ArrayList
                        // element, under the PKCS7 encoding value the entry constructor takes.
                        byte[] rawData = cert.Export(X509ContentType.Cert);
                        ArrayList arrCertificateData = new ArrayList();
                        arrCertificateData.AddRange(rawData);
                        if (m_CertType == ServerCertType.Telephony)
                        {
                            // The slot's previous certificate is removed before the new key and
                            // certificate are written.
                            if (ManagedSecLocal.ServerCertificates_Tel.Count > 0)
                            {
                                ManagedSecLocal.DeleteCertificate_Tel();
                            }
                            if (!string.IsNullOrEmpty(strPrivateKey))
                            {
                                // ExportPrivateKey sets this flag when it returns text, so a key
                                // exported above is recorded as Pkcs8UnEncrypted.
                                if (SecurityValidation.IsPrivateKeyConvertedToBase64)
                                {
                                    ManagedSecLocal.DomainPrivateKeyType_Tel = ManagedPrivateKeyType.Pkcs8UnEncrypted;
                                }
                                else
                                {
                                    ManagedSecLocal.DomainPrivateKeyType_Tel = ManagedPrivateKeyType.Pkcs1;
                                }

                                ManagedSecLocal.DomainPrivateKey_Tel = strPrivateKey;
                                // The size is the character count of the base64 text, cast to
                                // ushort.
                                ManagedSecLocal.DomainPrivateKeySize_Tel = (ushort)strPrivateKey.Length;
                            }
                            ManagedCfgSecCertificateEntry securityCertificate = new ManagedCfgSecCertificateEntry(ManagedX509CertificateEncoding.PKCS7, arrCertificateData);
                            bool bStatus = ManagedSecLocal.AssignCertificate_Tel(securityCertificate);
                            // On success the view and delete buttons are enabled, the pane is
                            // marked dirty and the label shows the common name; a false status
                            // leaves the pane as it was.
                            if (bStatus)
                            {
                                btnViewCertTel.Enabled = true;
                                btnDeleteCertTel.Enabled = true;
                                if (m_OnDirty != null)
                                {
                                    m_OnDirty(this);
                                }
                                lblIssuedToTelephony.Text = SecurityValidation.GetCommonName(cert);
                            }
                        }
                        else
                        {
                            if (ManagedSecLocal.ServerCertificates.Count > 0)
                            {
                                ManagedSecLocal.DeleteCertificate();
                            }
                            if (!string.IsNullOrEmpty(strPrivateKey))
                            {
                                if (SecurityValidation.IsPrivateKeyConvertedToBase64)
                                {
                                    ManagedSecLocal.DomainPrivateKeyType = ManagedPrivateKeyType.Pkcs8UnEncrypted;
                                }
                                else
                                {
                                    ManagedSecLocal.DomainPrivateKeyType = ManagedPrivateKeyType.Pkcs1;
                                }

                                ManagedSecLocal.DomainPrivateKey = strPrivateKey;
                                ManagedSecLocal.DomainPrivateKeySize = (ushort)strPrivateKey.Length;
                            }
                            ManagedCfgSecCertificateEntry securityCertificate = new ManagedCfgSecCertificateEntry(ManagedX509CertificateEncoding.PKCS7, arrCertificateData);
                            bool bStatus = ManagedSecLocal.AssignCertificate(securityCertificate);
                            if (bStatus)
                            {
                                btnViewCert.Enabled = true;
                                btnDeleteCert.Enabled = true;
                                if (m_OnDirty != null)
                                {
                                    m_OnDirty(this);
                                }
                                lblIssuedTo.Text = SecurityValidation.GetCommonName(cert);
                            }
                        }
                    }
                    else
                    {
                        // A certificate without a key is refused for settings of version 8 and
                        // higher; older settings take it alone with key type None.
                        if(IsVersion8AndHigher())
                        {
                            MessageBox.Show(Resources.CERTIFICATE_WO_PRIVATEKEY, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        AssignServerCertificate(cert, null, ManagedPrivateKeyType.None);
                    }
                }
            }
            // Both shared flags are cleared again so the next import starts from false.
            SecurityValidation.CertificateFile = string.Empty;
            SecurityValidation.IsPrivateKeyConvertedToBase64 = false;
        }

        /// <summary>
        /// Returns the base64 body of a PEM private key as one line, or null when the text is empty
        /// or lacks a BEGIN and END pair for RSA PRIVATE KEY or PRIVATE KEY. The text is split on
        /// CR and LF with empty lines dropped, the first and last lines, the markers, are removed
        /// and the rest is joined without separators. Example: BEGIN PRIVATE KEY, AAAA, BBBB, END
        /// PRIVATE KEY on four lines gives AAAABBBB.
        /// </summary>
        private string PrivateKeyPrep(string strParam)
        {
            string output = null;
            try
            {
                if (!string.IsNullOrEmpty(strParam))
                {
                    if ((strParam.Contains("BEGIN RSA PRIVATE KEY") && strParam.Contains("END RSA PRIVATE KEY")) ||
                        (strParam.Contains("BEGIN PRIVATE KEY") && strParam.Contains("END PRIVATE KEY")))
                    {
                        string[] lines = strParam.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        var list = new ArrayList(lines);
                        // The last line goes first so index 0 still names the BEGIN line; a key
                        // written all on one line leaves one entry, the second RemoveAt throws and
                        // the catch returns null.
                        list.RemoveAt(list.Count - 1);
                        list.RemoveAt(0);
                        var sb = new StringBuilder();
                        foreach (string item in list)
                        {
                            sb.Append(item);
                        }
                        output = sb.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
            return output;
        }
        /// <summary>
        /// Installs a pasted certificate and private key in the slot m_CertType names. The key text
        /// is reduced by PrivateKeyPrep, and on version 8 and higher a missing or unreadable key
        /// refuses the import. The certificate text is encoded as UTF-8, parsed by
        /// X509Certificate2, validated as a server certificate and stored as DER; the key type
        /// follows the BEGIN label of the pasted key.
        /// </summary>
        private void AssignJalvaNoServerCertificateFromText()
        {
            // not showing the entire certificates window control.
            // doing this will not allow other certs in a chain be passed to IPO device.
            CertificateTextCapture certCapture = new CertificateTextCapture();
            certCapture.ShowCertificatePage = true;
            if (certCapture.ShowDialog() == DialogResult.OK)
            {
                // create a cert out of the content and import into the security domain.
                string strPrivateKey = PrivateKeyPrep(certCapture.PrivateKeyText);
                if (string.IsNullOrEmpty(strPrivateKey) && IsVersion8AndHigher())
                {
                    MessageBox.Show(Resources.CERTIFICATE_WO_PRIVATEKEY, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                // The constructor parses the bytes of the pasted text; text it cannot read throws
                // CryptographicException, shown as CERTIFICATE_DATA_ERROR.
                byte[] bytes = encoding.GetBytes(certCapture.CertificateText);
                X509Certificate2 cert = new X509Certificate2();
                try
                {
                    cert = new X509Certificate2(bytes);
                }
                catch (System.Security.Cryptography.CryptographicException)
                {
                    MessageBox.Show(Resources.CERTIFICATE_DATA_ERROR, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                bool bFlag = ValidateCerificate(cert, false);
                if (bFlag == true)
                {
                    // Encode data in ManagedX509CertificateEncoding.PKCS7 Encoding.
                    ManagedCfgSecCertificateEntry securityCertificate = null;
                    try
                    {
                        // Export(Cert) gives the DER bytes; new ArrayList over the byte array
                        // holds one boxed byte per element.
                        securityCertificate = new ManagedCfgSecCertificateEntry(ManagedX509CertificateEncoding.PKCS7, new ArrayList(cert.Export(X509ContentType.Cert)));
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(Resources.CERTIFICATE_DATA_ERROR, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (m_CertType == ServerCertType.Telephony)
                    {
                        if (ManagedSecLocal.ServerCertificates_Tel.Count > 0)
                        {
                            ManagedSecLocal.DeleteCertificate_Tel();
                        }
                        // PrivateKeyPrep on the same text gives the same result as strPrivateKey
                        // above.
                        string strPKey = PrivateKeyPrep(certCapture.PrivateKeyText);
                        if (!string.IsNullOrEmpty(strPKey))
                        {
                            // Example: a key beginning BEGIN PRIVATE KEY is Pkcs8UnEncrypted;
                            // BEGIN RSA PRIVATE KEY does not contain the text BEGIN PRIVATE KEY,
                            // so it is Pkcs1Pem.
                            if (certCapture.PrivateKeyText.Contains("BEGIN PRIVATE KEY") && certCapture.PrivateKeyText.Contains("END PRIVATE KEY"))
                            {
                                ManagedSecLocal.DomainPrivateKeyType_Tel = ManagedPrivateKeyType.Pkcs8UnEncrypted;
                            }
                            else
                            {
                                ManagedSecLocal.DomainPrivateKeyType_Tel = ManagedPrivateKeyType.Pkcs1Pem;
                            }
                            ManagedSecLocal.DomainPrivateKey_Tel = strPKey;
                            ManagedSecLocal.DomainPrivateKeySize_Tel = (ushort)strPKey.Length;
                        }
                        try
                        {
                            if (securityCertificate != null)
                            {
                                bool bStatus = ManagedSecLocal.AssignCertificate_Tel(securityCertificate);
                                if (bStatus)
                                {
                                    btnViewCertTel.Enabled = true;
                                    btnDeleteCertTel.Enabled = true;
                                    // UpdateData(false) refreshes the whole pane from
                                    // ManagedSecLocal under the loading flag before the dirty
                                    // event is raised.
                                    UpdateData(false);
                                    if (m_OnDirty != null)
                                    {
                                        m_OnDirty(this);
                                    }
                                    lblIssuedToTelephony.Text = SecurityValidation.GetCommonName(cert);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(Resources.CERTIFICATE_DATA_ERROR, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // The identity branch runs the same steps as the telephony one on the
                        // non-telephony properties, without the try around the assignment.
                        if (ManagedSecLocal.ServerCertificates.Count > 0)
                        {
                            ManagedSecLocal.DeleteCertificate();
                        }
                        string strPKey = PrivateKeyPrep(certCapture.PrivateKeyText);
                        if (!string.IsNullOrEmpty(strPKey))
                        {
                            if (certCapture.PrivateKeyText.Contains("BEGIN PRIVATE KEY") && certCapture.PrivateKeyText.Contains("END PRIVATE KEY"))
                            {
                                ManagedSecLocal.DomainPrivateKeyType = ManagedPrivateKeyType.Pkcs8UnEncrypted;
                            }
                            else
                            {
                                ManagedSecLocal.DomainPrivateKeyType = ManagedPrivateKeyType.Pkcs1Pem;
                            }
                            ManagedSecLocal.DomainPrivateKey = strPKey;
                            ManagedSecLocal.DomainPrivateKeySize = (ushort)strPKey.Length;
                        }
                        bool bStatus = ManagedSecLocal.AssignCertificate(securityCertificate);
                        if (bStatus)
                        {
                            btnViewCert.Enabled = true;
                            btnDeleteCert.Enabled = true;
                            UpdateData(false);
                            if (m_OnDirty != null)
                            {
                                m_OnDirty(this);
                            }
                            lblIssuedTo.Text = SecurityValidation.GetCommonName(cert);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a pasted certificate to the trusted list. It is validated as a client certificate,
        /// so no expiry warning is shown, and a certificate that carries a private key is dropped
        /// without a message. Success refreshes the list and raises the dirty event.
        /// </summary>
        private void AddJalvaNoClientCertificateFromText()
        {
            // not showing the entire certificates window control.
            // doing this will not allow other certs in a chain be passed to IPO device.
            CertificateTextCapture certCapture = new CertificateTextCapture();
            certCapture.ShowCertificatePage = false;
            if (certCapture.ShowDialog() == DialogResult.OK)
            {
                // create a cert out of the content and import into the security domain.
                System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                byte[] bytes = encoding.GetBytes(certCapture.CertificateText);
                X509Certificate2 cert = new X509Certificate2();
                try
                {
                    cert = new X509Certificate2(bytes);
                }
                catch (System.Security.Cryptography.CryptographicException)
                {
                    MessageBox.Show(Resources.CERTIFICATE_DATA_ERROR, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                bool bFlag = ValidateCerificate(cert, true);
                if (bFlag == true && HasPrivateKeyInCertificate(cert) == false)
                {
                    // Encode data in ManagedX509CertificateEncoding.PKCS7 Encoding.
                    byte[] rawData = cert.Export(X509ContentType.Cert);
                    ArrayList arrCertificateData = new ArrayList();
                    arrCertificateData.AddRange(rawData);
                    ManagedCfgSecCertificateEntry securityCertificate = new ManagedCfgSecCertificateEntry(ManagedX509CertificateEncoding.PKCS7, arrCertificateData);
                    bool bStatus = ManagedSecLocal.AddIPOCertificate(securityCertificate);
                    // A false return from the add leaves the view and the dirty state unchanged.
                    if (bStatus)
                    {
                        UpdateData(false);
                        if (m_OnDirty != null)
                        {
                            m_OnDirty(this);
                        }
                    }
                }
            }
        }
    }
}
