/*
 * Loads an X.509 certificate from a resource embedded in the executing assembly and opens it with
 * the password when one is given; a missing resource or any exception while loading yields null.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace IxmeFen.NetElm.Service {

#region Certificates

    public class ELMCert
    {
        public static X509Certificate2 GetCert
            (string resName, string? certPwd = null) {
            X509Certificate2? cert = null;
            try {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string[]? resList = assembly.GetManifestResourceNames();
                for (int i = 0; i < resList?.Length; i++) {
                    // Matching is a case-insensitive substring test and the first hit ends the
                    // loop, so resName client.p12 would also match a resource ending in
                    // test-client.p12 if that name came first in the list.
                    if (resList[i].Contains(resName,
                                 StringComparison.OrdinalIgnoreCase)) {
                        using (Stream? str = assembly.GetManifestResourceStream(resList[i])) {
                            byte[] byRead = new byte[str.Length];
                            str.Read(byRead, offset: 0, count: byRead.Length);
                            cert = certPwd.IsUsed() ? new X509Certificate2(byRead, certPwd)
                                : new X509Certificate2(byRead);
                        }
                        break;
                    }
                }
            } catch {
                return null;
            }
            return cert;
        }
    }
#endregion
}
