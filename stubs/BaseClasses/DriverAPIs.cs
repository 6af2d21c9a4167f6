// Stand-in for the HMI editor's library BradeVel.BaseClasses.EditDriver: the editor's per-driver API
// object. The address functions stand in for those of the driver runtime, which the editor calls.
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace BradeVel.BaseClasses.EditDriver
{
    public class DriverAPIs
    {
        /// <summary>
        /// Device names with their codes, bit code and word code at the same place. Only Z and CTC
        /// have two codes.
        /// </summary>
        private static readonly string[] m_Names = "R B MR LR CR VB T C TS CS TC CC DM EM FM ZF TM CM W VM TRM CTH Z CTC".Split(' ');
        private static readonly ushort[] m_BitCodes = { 128, 139, 130, 132, 138, 140, 224, 225, 98, 99, 96, 97, 0, 16, 17, 18, 1, 2, 19, 20, 100, 101, 3, 226 };
        private static readonly ushort[] m_WordCodes = { 128, 139, 130, 132, 138, 140, 224, 225, 98, 99, 96, 97, 0, 16, 17, 18, 1, 2, 19, 20, 100, 101, 103, 102 };

        private Hashtable m_Settings = new Hashtable();

        /// <summary>
        /// The driver's settings; null for a key never set.
        /// </summary>
        public object this[string strKey]
        {
            get { return m_Settings[strKey]; }
            set { m_Settings[strKey] = value; }
        }

        public ICollection Keys
        {
            get { return m_Settings.Keys; }
        }

        /// <summary>
        /// Parses a device name, a number and, for a bit device, "." and a bit. No name means relay R.
        /// item: 0 bit given, 1 bit, 2-3 device code low byte first, 4-7 number. Returns 0 when parsed.
        /// </summary>
        public uint StringToDeviceItem(ushort usModel, string strAddress, ref byte[] item, bool bBitDevice)
        {
            string strPattern = bBitDevice ? @"^([A-Z]*)([0-9]+)(\.([0-9]+))?$" : @"^([A-Z]*)([0-9]+)$";
            Match M = Regex.Match(("" + strAddress).ToUpperInvariant(), strPattern);
            uint uNumber;
            byte bBit = 0;
            int iIndex = Array.IndexOf(m_Names, M.Groups[1].Value == "" ? "R" : M.Groups[1].Value);
            if (!M.Success || iIndex < 0 || !uint.TryParse(M.Groups[2].Value, out uNumber)
                || (M.Groups[4].Success && !byte.TryParse(M.Groups[4].Value, out bBit)))
                return 1;

            ushort usCode = bBitDevice ? m_BitCodes[iIndex] : m_WordCodes[iIndex];
            item = new byte[8];
            item[0] = (byte)(M.Groups[4].Success ? 1 : 0);
            item[1] = bBit;
            item[2] = (byte)usCode;
            item[3] = (byte)(usCode >> 8);
            BitConverter.GetBytes(uNumber).CopyTo(item, 4);
            return 0;
        }

        /// <summary>
        /// Writes an item back in the model's form. Model 0 writes relay R without its name.
        /// Returns non-zero for a code that has no name.
        /// </summary>
        public uint DeviceItemToString(ushort usModel, byte[] item, ref string strAddress, bool bBitDevice)
        {
            ushort usCode = (ushort)(item[2] | (item[3] << 8));
            int iIndex = Array.IndexOf(bBitDevice ? m_BitCodes : m_WordCodes, usCode);
            if (iIndex < 0)
                return 1;

            strAddress = (usModel == 0 && usCode == 128 ? "" : m_Names[iIndex]) + BitConverter.ToUInt32(item, 4);
            if (bBitDevice && item[0] == 1)
                strAddress += "." + item[1];
            return 0;
        }

        /// <summary>
        /// Group 1 (bit) starts at MR0, group 0 (system) and 2 (word) at DM0.
        /// </summary>
        public void GetDefaultAddress(ushort usModel, byte bGroup, ref byte[] item)
        {
            StringToDeviceItem(usModel, bGroup == 1 ? "MR0" : "DM0", ref item, false);
        }
    }
}
