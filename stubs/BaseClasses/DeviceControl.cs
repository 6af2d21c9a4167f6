// Stand-in for the HMI editor's library BradeVel.BaseClasses.EditDriver: the editor's device
// address page, a device name and a number.
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
    public abstract class DeviceControl : DriverControl
    {
        /// <summary>
        /// Device code to the name shown in ComboDeviceType.
        /// </summary>
        protected Hashtable m_Tbl;
        private string m_strSeparator;

        public DeviceControl()
        {
            ComboBox ComboDeviceType = new ComboBox();
            ComboDeviceType.Name = "ComboDeviceType";
            ComboDeviceType.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboDeviceType.Bounds = new Rectangle(8, 8, 80, 24);
            TextBox EditAddress = new TextBox();
            EditAddress.Name = "EditAddress";
            EditAddress.Bounds = new Rectangle(96, 8, 120, 24);
            Controls.Add(ComboDeviceType);
            Controls.Add(EditAddress);
            Size = new Size(224, 40);
        }

        /// <summary>
        /// The separator that a number may hold once, between two runs of digits.
        /// </summary>
        public void SetSeparator(string strSeparator)
        {
            m_strSeparator = strSeparator;
        }

        public abstract void ControlInitialize(string strGroup, ushort usModel, string strAddress);

        /// <summary>
        /// Load splits "dev,address" into the longest listed name that it starts with and the number.
        /// Save writes them back, or stores nothing and returns 1 when the number is malformed.
        /// </summary>
        public override uint DoDataExchange(bool bSave)
        {
            ComboBox ComboDeviceType = (ComboBox)ControlGet("ComboDeviceType");
            TextBox EditAddress = (TextBox)ControlGet("EditAddress");
            if (bSave)
            {
                string strPattern = "^[0-9]+$";
                if (m_strSeparator != null)
                    strPattern = "^[0-9]+(" + Regex.Escape(m_strSeparator) + "[0-9]+)?$";
                if (!Regex.IsMatch(EditAddress.Text, strPattern))
                    return 1;
                string strName = ComboDeviceType.Text == "..." ? "" : ComboDeviceType.Text;
                m_api["dev,address"] = strName + EditAddress.Text;
                return 0;
            }

            string strAddress = (string)m_api["dev,address"];
            string strFound = "";
            foreach (string strTbl in m_Tbl.Values)
            {
                if (strAddress.StartsWith(strTbl) && strTbl.Length > strFound.Length)
                    strFound = strTbl;
            }
            ComboDeviceType.Text = strFound == "" ? "..." : strFound;
            EditAddress.Text = strAddress.Substring(strFound.Length);
            return 0;
        }
    }
}
