// STAND-IN for the outside licensing library behind frmRegisterOffline (its TrialManager). The
// library cannot be had here. This replacement computes a machine code and its hashes from this
// machine, and its registration always refuses: it holds no keys and accepts no serial number.
using System;
using System.Security.Cryptography;
using System.Text;

namespace SimpleDisableKey
{
    public class TrialManager
    {
        public static readonly TrialManager Instance = new TrialManager();

        public MachineInfo MachineInfo = new MachineInfo();
        public SecurityManager SecurityManager = new SecurityManager();

        public string GetMachineHash()
        {
            return GetMachineHash(MachineInfo.GetMachineInfoUniqueString());
        }

        public string GetMachineHash(string machineCode)
        {
            return SecurityManager.Hex(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(machineCode))).Substring(0, 20);
        }

        /// <summary>
        /// Always refuses: this stand-in registers nothing.
        /// </summary>
        public bool RegisterSerialNumber(string serialNumber, string licenseData, string keyCode)
        {
            return false;
        }
    }

    public class MachineInfo
    {
        /// <summary>
        /// A code for this machine from its name, user domain, processor count and system.
        /// </summary>
        public string GetMachineInfoUniqueString()
        {
            string info = Environment.MachineName + "|" + Environment.UserDomainName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion.VersionString;
            string hex = SecurityManager.Hex(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(info))).Substring(0, 20);
            return hex.Substring(0, 5) + "-" + hex.Substring(5, 5) + "-" + hex.Substring(10, 5) + "-" + hex.Substring(15, 5);
        }
    }

    public class SecurityManager
    {
        internal static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        private static byte[] Mix(byte[] data, string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            var result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++) result[i] = (byte)(data[i] ^ keyBytes[i % keyBytes.Length]);
            return result;
        }

        /// <summary>
        /// The registration code of a machine hash, as the offline screen shows it.
        /// </summary>
        public string Decrypt(string text, string key)
        {
            return Convert.ToBase64String(Mix(Encoding.UTF8.GetBytes(text), key));
        }

        /// <summary>
        /// The machine hash a registration code stands for; "" for text that is no such code.
        /// </summary>
        public string GetKeyCode(string code, string key)
        {
            try { return Encoding.UTF8.GetString(Mix(Convert.FromBase64String(code.Trim()), key)); }
            catch (FormatException) { return ""; }
        }
    }
}
