/*
 * Decodes a 6-byte result: a status byte, a cause byte and a 32-bit data word stored high byte
 * first. CauseDescription turns the cause into a localized message. The data word matters for the
 * message only when the cause is InENMUseLocked.
 */
using System;
using System.Diagnostics;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
  public sealed class Result
  {
      private uint m_Data;
      /// <summary>
      /// These defaults of Succeeded and NoCause stay in place when UnPack fails, so a result built
      /// from a short buffer reads as a success.
      /// </summary>
      private eStatus m_Status = eStatus.Succeeded;
      private eCause m_Cause = eCause.NoCause;

      public eStatus Status
      {
          get
          {
              return this.m_Status;
          }
      }

      public eCause Cause
      {
          get
          {
              return this.m_Cause;
          }
      }

      public uint Data
      {
          get
          {
              return this.m_Data;
          }
      }

      public string CauseDescription
      {
          get
          {
              string result = "";
              switch (this.m_Cause)
              {
                  // NoCause yields an empty string.
                  case eCause.NoCause:
                      break;
                  case eCause.PasswordAging:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.PASSWORDAGING;
                      break;
                  case eCause.AccountAging:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.ACCOUNTAGING;
                      break;
                  case eCause.CertificateAging:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.CERTIFICATEAGING;
                      break;
                  case eCause.AccessDenied:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.ACCESSDENIED;
                      break;
                  case eCause.PasswordExpired:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.PASSWORDEXPIRED;
                      break;
                  case eCause.AccountAged:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.ACCOUNTAGED;
                      break;
                  case eCause.PasswordChange:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.PASSWORDCHANGE;
                      break;
                  case eCause.AccountIdle:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.ACCOUNTIDLE;
                      break;
                  case eCause.LockedPassword:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.LOCKEDPASSWORD;
                      break;
                  case eCause.AccountLocked:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.ACCOUNTLOCKED;
                      break;
                  case eCause.InUse:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.INUSE;
                      break;
                  case eCause.InUseLocked:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.INUSELOCKED;
                      break;
                  case eCause.InENMUseLocked:
                      // A data word of 32768 (bytes 00 00 80 00) selects a different resource
                      // string for this cause; any other value uses the one below.
                      if (this.m_Data == 32768u)
                      {
                          result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.INMIDMARKETUSELOCKED;
                          break;
                      }
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.INENMUSELOCKED;
                      break;
                  case eCause.LicenseExceeded:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.LICENSEEXCEEDED;
                      break;
                  case eCause.NoCommonCapability:
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.NOCOMMONCAPABILITY;
                      break;
                  default:
                      // Cause values not listed above get the unknown-error text.
                      result = Galdevia.JalvaNo.SecurityManager.Properties.Resources.UNKNOWNERROR;
                      break;
              }
              return result;
          }
      }

      public Result(byte[] raw)
      {
          // The result of UnPack is ignored, so a bad buffer leaves the default status, cause and
          // data in place. A null buffer throws inside UnPack's try block and is only traced.
          this.UnPack(raw);
      }

      internal bool UnPack(byte[] raw)
      {
          bool result = false;
          try
          {
              // Bytes after the sixth are ignored; fewer than six bytes changes no field.
              if (raw.Length < 6)
              {
                  return result;
              }
              else
              {
                  this.m_Status = (eStatus)raw[0];
                  this.m_Cause = (eCause)raw[1];
                  // Builds the data word high byte first by adding each byte and then shifting
                  // left by 8.
                  this.m_Data = raw[2];
                  this.m_Data <<= 8;
                  this.m_Data += raw[3];
                  this.m_Data <<= 8;
                  this.m_Data += raw[4];
                  this.m_Data <<= 8;
                  this.m_Data += raw[5];
                  result = true;
              }
          }
          catch (Exception ex)
          {
              Trace.WriteLine(ex.Message);
          }
          return result;
      }
  }
}
