/*
 * Decides whether the installed program counts as licensed. It reads registration fields through
 * the Windows Installer function MsiGetProductInfo and compares the product ID with a value
 * derived from the owner and company names. registeredCheck sets the static Licensed flag to true
 * on a match and never clears it.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace wsdlIT.Registered
{
    class KeyCheck
    {
        public static string prodcode = "{9F69310C-5070-4309-A2E6-95D0009745FE}";
        public static bool Licensed = false;

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern Int32 MsiGetProductInfo(string product, string property, [Out] System.Text.StringBuilder ValueBuf, ref Int32 Len);
        
        public static void registeredCheck()
        {
            string key = getCustomerInfoStr("ProductID");

            string uname = getCustomerInfoStr("RegOwner");

            string companyname = getCustomerInfoStr("RegCompany");


            // hash
            string hashinstr = prodcode + companyname + uname;

            // The hash input is prodcode, then company name, then owner name, concatenated and
            // encoded as UTF-8.
            byte[] hashinBytes = System.Text.Encoding.UTF8.GetBytes(hashinstr);

            System.Security.Cryptography.SHA1 mysha = System.Security.Cryptography.SHA1.Create();

            byte[] hashBytes = mysha.ComputeHash(hashinBytes);

            string[] hashresult = new string[hashBytes.Length];

            Int32 index = 0;
            // Each digest byte becomes two lowercase hex characters; the next loop keeps only the
            // first of each pair, giving 20 characters for SHA-1's 20 bytes, so bytes 0x3a and
            // 0x07 contribute "3" and "0".
            foreach (Byte i in hashBytes)
            {
                hashresult[index] = i.ToString("x2");
                index++;
            }
            string str = "";
            foreach (string s in hashresult)
            {
                str += s.Substring(0, 1);
            }
            // get rid of all "-" in the initial key base staring
            key = key.Replace("-", "");
            // After dashes and surrounding spaces are removed, the key must match exactly,
            // including lowercase letters, because the comparison is ordinal.
            key = key.Trim();
            if (str == key)
            {
                Licensed = true;
            }

        }


        public static string getCustomerInfoStr(string field)
        {

            // size tells MsiGetProductInfo the buffer capacity in characters and is passed by
            // reference, as the function expects.
            Int32 size = 512;
            System.Text.StringBuilder str = new System.Text.StringBuilder(512);
            MsiGetProductInfo(prodcode, field, str, ref size);
            return str.ToString();

        }


    }
}
