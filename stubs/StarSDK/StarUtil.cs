// Stand-in for the StarSDK plug-in's StarUtil (com.pelsalio.starutil): the signature of a request's
// parameters, as the MD5 digest of the text that the caller joins from them, in lower-case hex.
using System;
using System.Security.Cryptography;
using System.Text;

namespace com.pelsalio.starutil
{
    public class StarUtil
    {
        public static string Sign(string text)
        {
            return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        }
    }
}
