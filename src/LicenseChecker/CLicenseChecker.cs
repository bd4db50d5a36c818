/*
 * Works out one identifier for this machine and sends it to a remote form endpoint. The identifier
 * is a fixed id picked by marker files if one exists, otherwise the first usable physical-media
 * serial from WMI, otherwise the MAC address of the adapter holding the host's first DNS address.
 * InsertRight posts caller-supplied form fields plus that id and succeeds only on a literal "ok"
 * reply. CheckRight posts the id alone and copies the reply's key=value pairs into the instance
 * fields. Progress markers go to test.log throughout, and network or WMI exceptions are not caught
 * here, so they reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;

using System.Net.Sockets;

namespace DradaRel.LicenseChecker
{
    public class CLicenseChecker
    {
        /// <summary>
        /// Set only by CheckRight from the reply's type key; until such a key arrives it keeps the
        /// enum's default value.
        /// </summary>
        public Enum_Right m_Enum_Right;
        
        /// <summary>
        /// These fields hold the trimmed reply values for hname, hno, rname, tel and expiredate; a
        /// key absent from a reply leaves the earlier value untouched.
        /// </summary>
        public string m_hname;
        public string m_hno;
        public string m_name;
        public string m_tel;
        public string m_expiredate;



        /// <summary>
        /// context must already be url-encoded form text, because the id is appended raw as
        /// "&amp;comunique=&lt;id&gt;"; an empty id shows a message box and returns false before
        /// any request is sent.
        /// </summary>
        public static bool InsertRight(string context)
        {
            WebRequest req = WebRequest.Create("http://www.vendor-service.example/DradaRel/RightInsert.htm");

            req.Method = "POST";

            string sPhysicalHDDSerialNumber = GetPhysicalHDDSerialNumber();

            if (sPhysicalHDDSerialNumber == "")
            {
                MessageBox.Show("등록오류(오류번호:1)");
                return false;
            }

            byte[] bytes = System.Text.Encoding.Default.GetBytes(context + @"&comunique=" + sPhysicalHDDSerialNumber);
            req.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is taken from the encoded bytes, not the string, so non-ASCII context
            // still gets the correct length.
            req.ContentLength = bytes.Length;

            Stream os = req.GetRequestStream();
            os.Write(bytes, 0, bytes.Length);
            // The request stream is closed before GetResponse so the whole body is sent first.
            os.Close();

            WebResponse resp = req.GetResponse();
            os = resp.GetResponseStream();
            StreamReader sr = new StreamReader(os);

            //읽어낸 데이타
            string read = sr.ReadToEnd();
            sr.Close();
            os.Close();
            resp.Close();

            // The match is exact, so a reply carrying a trailing newline or space returns false.
            if (read == "ok")
                return true;
            else
                return false;
            
        }

        /// <summary>
        /// Returns false only when the id is empty; any reply that is read returns true, so callers
        /// must check m_Enum_Right to learn the actual right.
        /// </summary>
        public bool CheckRight()
        {
            FileLog.write("test.log", "3-1");
            WebRequest req = WebRequest.Create("http://www.vendor-service.example/DradaRel/check.htm");
            FileLog.write("test.log", "3-2");
            req.Method = "POST";

            string sPhysicalHDDSerialNumber = GetPhysicalHDDSerialNumber();
            FileLog.write("test.log", "3-3");
            if (sPhysicalHDDSerialNumber == "")
            {
                MessageBox.Show("체크오류");
                return false;
            }

            FileLog.write("test.log", "3-30");

            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(@"id=" + sPhysicalHDDSerialNumber);
            FileLog.write("test.log", "3-31");
            req.ContentType = "application/x-www-form-urlencoded";
            FileLog.write("test.log", "3-32");
            req.ContentLength = bytes.Length;
            FileLog.write("test.log", "3-4");
            Stream os = req.GetRequestStream();
            os.Write(bytes, 0, bytes.Length);
            os.Close();

            FileLog.write("test.log", "3-5");
            WebResponse resp = req.GetResponse();
            os = resp.GetResponseStream();
            
            // Passing true enables byte-order-mark detection, so a BOM in the reply overrides
            // Encoding.Default.
            StreamReader sr = new StreamReader(os,Encoding.Default,true);
            //읽어낸 데이타
            string read = sr.ReadToEnd();
            FileLog.write("test.log", "3-6");
            /*
             * type 사용권한 구분,
             * hname 요양기관이름
             * hno 요양기관기호,
             * rname 사용자 이름,
             * tel 전화번호, 
             * expiredate 사용만기일
             */
            
            String[] payment = read.Split('&');
            // Example: the reply "type=4&hname=A&tel=1" sets NormalUser, m_hname "A" and m_tel
            // "1". Pieces without '=' are skipped, and a value containing another '=' keeps only
            // the text before it.
            for (int i =0;i<payment.Length;i++)
            {
                String[] pay = payment[i].Split('=');

                if (pay.Length < 2)
                    continue;

                pay[0] = pay[0].Trim();
                pay[1] = pay[1].Trim();

                switch(pay[0])
                {
                    case "type":
                        // Codes 1 to 4 map to user kinds; any other value, including an empty one,
                        // gives FailUser.
                        if (pay[1] == "1")
                            m_Enum_Right = Enum_Right.FirstUser;                            
                        else if (pay[1] == "2")
                            m_Enum_Right = Enum_Right.NoCheckUser;
                        else if (pay[1] == "3")
                            m_Enum_Right = Enum_Right.ExpireUser;
                        else if (pay[1] == "4")
                            m_Enum_Right = Enum_Right.NormalUser;
                        else
                            m_Enum_Right = Enum_Right.FailUser;
                         break;
                    case "hname":
                        m_hname = pay[1];
                        break;
                    case "hno":
                        m_hno = pay[1];
                        break;
                    case "rname":
                        m_name = pay[1];
                        break;
                    case "tel" :
                        m_tel = pay[1];
                        break;
                    case "expiredate":
                        m_expiredate = pay[1];
                        break;
                    default:
                        break;

                }

            }

            FileLog.write("test.log", "3-7");


            sr.Close();
            os.Close();
            resp.Close();
            FileLog.write("test.log", "3-8");
            return true;
        }


        /// <summary>
        /// Sources are tried in a fixed order: marker files, then disk serials, then a MAC address;
        /// the first one that yields an id wins.
        /// </summary>
        public static string GetPhysicalHDDSerialNumber()
        {
            ManagementScope oMs = new ManagementScope("\\\\" + Environment.MachineName + "\\root\\cimv2");
            FileLog.write ("test.log", "0-1");
            //Get physical media object.
            ObjectQuery oQuery = new System.Management.ObjectQuery("SELECT * FROM Win32_PhysicalMedia");

            FileLog.write("test.log", "0-2");
            string s = "";
            string id ="";


            //-0031-1 추가 2015-06-20
            string curDir = Environment.CurrentDirectory;

            // Marker files are looked up in the current working directory, not the executable's
            // folder, in order M1 to M5; the first one present returns its fixed id without
            // querying WMI.
            System.IO.FileInfo fi1 = new System.IO.FileInfo(curDir + "\\M1.XML");
            if (fi1.Exists == true)
            {
                id = "eSdSX?5eSdS";
                FileLog.write("test.log", "M1", id);
                return id;
            }
            System.IO.FileInfo fi2 = new System.IO.FileInfo(curDir + "\\M2.XML");
            if (fi2.Exists == true)
            {
                id = "87O98KSAS";
                FileLog.write("test.log", "M2", id);
                return id;
            }
            System.IO.FileInfo fi3 = new System.IO.FileInfo(curDir + "\\M3.XML");
            if (fi3.Exists == true)
            {
                id = "AA00000000000489";
                FileLog.write("test.log", "M3", id);
                return id;
            }
            System.IO.FileInfo fi4 = new System.IO.FileInfo(curDir + "\\M4.XML");
            if (fi4.Exists == true)
            {
                id = "7E4520011728";
                FileLog.write("test.log", "M4", id);
                return id;
            }

            System.IO.FileInfo fi5 = new System.IO.FileInfo(curDir + "\\M5.XML");
            if (fi5.Exists == true)
            {
                id = "123400009741";
                FileLog.write("test.log", "M5", id);
                return id;
            }

            //-0031-1 추가 끝


            ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oMs, oQuery);  // after the M*.XML ids: it throws under Mono
            // Scans every property of every physical medium and returns the first SerialNumber
            // that, after trimming and cutting to 20 characters, is non-empty and is not one of
            // the two repeated-digit patterns.
            foreach (ManagementObject oReturn in oSearcher.Get())
            {
                FileLog.write("test.log", "0-3");
                foreach (PropertyData oData in oReturn.Properties)
                {
                    if (oData.Value == null)
                        FileLog.write("test.log", "0-4null");
                    else
                        FileLog.write("test.log", "0-4null아닌경우", oData.Name);

                    if (oData.Value != null && oData.Name == "SerialNumber")
                    {
                        FileLog.write("test.log", "0-5시리얼넘버", oData.Value.ToString().Trim());
                        s = oData.Value.ToString().Trim();

                        // Example: a 24-character serial becomes its first 20 characters.
                        if (s.Length > 20)
                        {
                            id = s.Remove(20);
                        }
                        else
                        {
                            FileLog.write("test.log", "0-5-1", id, s);
                            id = s;
                        }

                        if (id != "" && id != "20202020202020202020" && id != "02020202020202020202")
                        {
                            FileLog.write("test.log", "0-6-1", id);
                            return id;
                        }
                    } //if
                } //for
            }

            // Reached when the last serial seen cut down to a repeated pattern; the id becomes the
            // full serial minus its first 15 characters, capped at 20. For example, a 40-character
            // serial leaves 25, which is cut to 20. s must have at least 15 characters here.
            if (id == "20202020202020202020" || id == "02020202020202020202")
            {
                id = s.Remove(0, 15);
                FileLog.write("test.log", "변경된시리얼", id);
                if (id.Length > 20)
                {
                    id = id.Remove(20);
                }

                FileLog.write("test.log", "0-6-2", id);
                return id;
            }
            else if (id == "")
            {
                // With no serial found, the MAC address of the adapter owning the first host
                // address is used; it is empty when no adapter matches.
                id = GetMacAddress(GetLocalIp());
                FileLog.write("test.log", "Mac", id);

                if (id.Length > 20)
                {
                    id = s.Remove(20);
                }

                FileLog.write("test.log", "0-6-3", id);
                return id;
            }
            else
            {
                FileLog.write("test.log", "0-6-4", id);
                return id;
            }

        }
        /// <summary>
        /// Only the first IP of each enabled adapter is compared with ip; the first match that has
        /// a MAC returns it, and otherwise an empty string is returned.
        /// </summary>
        public static string GetMacAddress(string ip)
        {
            string macAddress = string.Empty;
            ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled='TRUE'");
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(objQuery);
            foreach (ManagementObject obj in objSearcher.Get())
            {
                string[] addresses = (string[])obj["IPAddress"];
                if (addresses[0] == ip && obj["MACAddress"] != null)
                {
                    macAddress = obj["MACAddress"].ToString();
                    break;
                }
            }
            return macAddress;
        }

        /// <summary>
        /// index selects from the host's DNS address list; an index outside that list throws.
        /// </summary>
        public static string GetLocalIp(int index)
        {
            FileLog.write("test.log", "ip", System.Net.Dns.GetHostName(), System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()), System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList[index].ToString());
            return System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList[index].ToString();
        }

        public static string GetLocalIp()
        {
            return GetLocalIp(0);
        }

        public CLicenseChecker()
        {
        }
    }
}
