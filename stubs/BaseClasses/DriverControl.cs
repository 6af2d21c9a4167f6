// Stand-in for the HMI editor's library BradeVel.BaseClasses.EditDriver: the base of a settings
// page, which exchanges the values of its controls with the driver's settings.
using System;
using System.Collections;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
    /// <summary>
    /// What the editor calls on a page.
    /// </summary>
    public interface IDriverControl
    {
        uint DoDataExchange(bool bSave);
    }

    public abstract class DriverControl : UserControl, IDriverControl
    {
        protected DriverAPIs m_api;
        private string m_strGroup;
        // What the last exchange showed, in exchange order; GetSummary joins it.
        private ArrayList m_Shown = new ArrayList();

        public DriverAPIs DriverAPIs
        {
            get { return m_api; }
            set { m_api = value; }
        }

        public string Group
        {
            get { return m_strGroup; }
            set { m_strGroup = value; }
        }

        public abstract uint DoDataExchange(bool bSave);

        /// <summary>
        /// Finds a child control by name at any depth; null when there is none.
        /// </summary>
        public Control ControlGet(string strName)
        {
            Control[] Found = Controls.Find(strName, true);
            return Found.Length > 0 ? Found[0] : null;
        }

        public void ControlEnable(string strName, bool bEnable)
        {
            ControlGet(strName).Enabled = bEnable;
        }

        public void ControlShow(string strName, bool bShow)
        {
            ControlGet(strName).Visible = bShow;
        }

        /// <summary>
        /// Save writes strValue when the radio is checked; load checks it when the stored value is strValue.
        /// </summary>
        protected void DDX_Radio(bool bSave, string strName, string strKey, string strValue)
        {
            RadioButton RB = (RadioButton)ControlGet(strName);
            if (bSave)
            {
                if (RB.Checked)
                    m_api[strKey] = strValue;
                return;
            }
            if (m_api[strKey] != null)
                RB.Checked = (string)m_api[strKey] == strValue;
            if (RB.Checked)
                m_Shown.Add(RB.Text);
        }

        /// <summary>
        /// Item i of the combo stands for Codes[i].
        /// </summary>
        protected void DDX_Combo(bool bSave, string strName, string strKey, string[] Codes)
        {
            ComboBox CB = (ComboBox)ControlGet(strName);
            if (bSave)
            {
                if (CB.SelectedIndex >= 0)
                    m_api[strKey] = Codes[CB.SelectedIndex];
                return;
            }
            if (m_api[strKey] != null)
                CB.SelectedIndex = Array.IndexOf(Codes, m_api[strKey]);
            m_Shown.Add(CB.Text);
        }

        protected void DDX_Text(bool bSave, NumericUpDown UD, string strKey)
        {
            if (bSave)
            {
                m_api[strKey] = UD.Value.ToString();
                return;
            }
            if (m_api[strKey] != null)
                UD.Value = Convert.ToDecimal(m_api[strKey]);
            m_Shown.Add(UD.Value.ToString());
        }

        /// <summary>
        /// Loads the page and gives one line of what it then shows.
        /// </summary>
        public string GetSummary()
        {
            m_Shown.Clear();
            DoDataExchange(false);
            return string.Join(", ", (string[])m_Shown.ToArray(typeof(string)));
        }
    }
}
