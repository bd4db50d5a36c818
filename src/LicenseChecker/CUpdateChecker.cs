/*
 * Checks whether the update server's version file names a different version from the caller's. A
 * single static WebClient and the static LastError are shared by all callers.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;

using System.Net.Sockets;

namespace DradaRel.LicenseChecker
{
    public class CUpdateChecker
    {
        private static string UpdateServer_Addr = "http://www.vendor-service.example/Update2/";
        private static string VersionInfo_FileName = "version.txt";

        private static WebClient webClient = new System.Net.WebClient();
        private static string LastError = "";

        public CUpdateChecker()
        {
        }

        public static bool IsUpdateFileExists(Version currentVer)
        {
            try
            {
                Stream streamObj =
                    webClient.OpenRead(new Uri(UpdateServer_Addr + VersionInfo_FileName));

                if (streamObj != null)
                {
                    StreamReader myStr = new StreamReader(streamObj);

                    string remoteLine = myStr.ReadLine();

                    myStr.Close();

                    Version remoteVer = new Version(remoteLine);

                    if (remoteVer.CompareTo(currentVer) == 0)
                        return false;

                    return true;
                }
                
            }
            catch
            {
                LastError = "버전 정보를 확인할 수 없습니다.";
                return false;
            }

            return false;
        }


        /// <summary>
        /// An instance method reading a static field, so every instance sees the same last error.
        /// </summary>
        public string GetLastError()
        {
            return LastError;
        }
    }
}
