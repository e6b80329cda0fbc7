/*
 * Stand-in for eBridge, the maker's licensing library, which cannot be had: only the members the
 * About window calls. The hardware serial is computed from this machine; the licence check is a
 * stand-in for a licence server and refuses every code.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace eBridge
{
    public static class License
    {
        public static string GetHardwareSerial()
        {
            string machine = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion;
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(machine)), 0, 8);
        }

        public static bool Validate(string hardwareSerial, string licenseCode) => false;
    }
}
