/*
 * Wraps a license web API. Three methods post a binary payload to a named action through the
 * inherited WebApiAllBinary and return its binary reply. SendDiaLicInfo gathers license values
 * from the registry, writes a "$information" marker followed by those values as a text array,
 * posts them through SetLicInfoAsync and logs the outcome. It logs every exception instead of
 * throwing. FetchDiaLicInfo gathers at most once per calendar month, using a stamp kept under
 * HKLM.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using IxmeFen.Func;
using IxmeFen.Messaging;

using Microsoft.Win32;

namespace IxmeFen.SysServer {
   public class CfgClient : ApiPwdClient {
      public CfgClient() : base("cfg", "license.example", "<client-id>", "<client-secret>", "IxmeFenLicScope", "api/License/") { }

      public async Task<byte[]> GetDiaLicDataAsync(byte[] apiParam) {
         return await WebApiAllBinary("GetDiaLicDataAsync", apiParam);
      }

      public async Task<byte[]> SetIxmefenLicDataAsync(byte[] apiParam) {
         return await WebApiAllBinary("SetIxmefenLicDataAsync", apiParam);
      }

      public async Task<byte[]> SetLicInfoAsync(byte[] apiParam) {
         return await WebApiAllBinary("SetLicInfoAsync", apiParam);
      }

      public async Task SendDiaLicInfo(IFuncLogger funcLogger) {
         try {
            var licInfo = FetchDiaLicInfo();
            // A null result, meaning already sent this month or no values found, logs "no Data".
            if(licInfo?.Length > 0) {
               var outWriter = BinaryFactory.GetWriter();

               outWriter.WriteBytes("$information".ToUTF8());
               outWriter.WriteTextArray(licInfo);

               var apiParam = outWriter.GetBinary();
               await SetLicInfoAsync(apiParam);

               funcLogger.WriteLine($"SetLicInfo succeded > {licInfo.Length}");
            } else {
               funcLogger.WriteLine($"SetLicInfo no Data");
            }
         } catch(Exception exp1) {
            funcLogger.WriteLine("SetLicInfo failed " + exp1.GetDescription());
         }
      }

      private string[] FetchDiaLicInfo() {
         var now = DateTime.Now;
         var checkinfo = $"{now.Year}.{now.Month}";
         const string licKeyRoot = @"SOFTWARE\Drarafen\Lohn\License";
         RegistryKey licKey = null;
         const string regLicInfSync = "LicInfoSync";

         //prüfe ob Info schon gesendet wurde
         licKey = Registry.LocalMachine.OpenSubKey(licKeyRoot, true) ?? Registry.LocalMachine.CreateSubKey(licKeyRoot, true);
         if(licKey != null) {
            // A missing value reads as "", so the first run stores the stamp; a non-string value
            // skips the stamp check and still gathers.
            if(licKey.GetValue(regLicInfSync, "") is string syncInfo) {
               if(syncInfo == checkinfo)
                  return null;
               // The month stamp is stored before anything is gathered or sent, so later calls in
               // the same month return null whatever the send's outcome.
               licKey.SetValue(regLicInfSync, checkinfo);
            }
         } else {
            return null;
         }

         //nachschauen was es gibt
         var licCount = 0;
         // The first entry is a header holding a fresh random file name; licCount counts only
         // value entries, so a header alone yields null.
         var licInfo = new List<string> {
            "LicInfo " + Guid.NewGuid().ToString("N") + ".txt"
         };

         const string dialMandantKey = @"SOFTWARE\Drarafen\Lohn\Mandant";
         const string regUsersKey = "$SID$\\" + dialMandantKey;
         var sidNames = Registry.Users.GetSubKeyNames();
         var sysUsers = RegistryKey.OpenBaseKey(RegistryHive.Users, RegistryView.Default);

         foreach(var s1 in sidNames) {
            // Hive names of eight characters or fewer, such as ".Default", are skipped, and so are
            // the per-user Classes hives.
            if(s1.Length > 8 && !s1.EndsWith("Classes")) {//bringt sonst ein .Default und ein xxx_Classes mit
               var subkey = sysUsers.OpenSubKey(regUsersKey.Replace("$SID$", s1));
               if(subkey != null) {
                  var subValues = subkey.GetValueNames();
                  foreach(var s2 in subValues) {
                     var subValue = subkey.GetValue(s2);
                     licInfo.Add(s2 + "|" + subValue.ToString());
                     licCount++;
                  }
               }
            }
         }

         if(licCount > 0) {
            return licInfo.ToArray();
         }

         return null;
      }
   }
}
