// Stand-in for the HMI editor's library BradeVel.BaseClasses.EditDriver: the editor's serial port
// page. It is laid out for a page of 360 x 290, the size that the driver's resources give it.
using System.Drawing;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
    public abstract class PortSIOControl : DriverControl
    {
        public PortSIOControl()
        {
            ((RadioButton)AddControl(this, new RadioButton(), "rdRS232c", "RS-232C", 8, 8)).Checked = true;
            AddControl(this, new RadioButton(), "rdRS422_2", "RS-422 2-wire", 120, 8);
            AddControl(this, new RadioButton(), "rdRS422_4", "RS-422 4-wire", 232, 8);
            AddControl(this, new Label(), null, "Speed", 8, 38);
            ((ComboBox)AddControl(this, new ComboBox(), "cbSpeed", null, 120, 38)).DropDownStyle = ComboBoxStyle.DropDownList;
            AddRow(2, "lbLength", "Data length", "rdLength8", "8", 68);
            AddRow(3, "lbParity", "Parity", "rdParityEven", "Even", 98);
            AddRow(4, "lbStop", "Stop bits", "rdStop1", "1", 128);
            AddRow(5, "lbFlow", "Flow control", "rdFlowNone", "None", 158);
            AddControl(this, new Label(), null, "Timeout", 8, 188);
            AddControl(this, new NumericUpDown(), "udTimeout", null, 120, 188);
            AddControl(this, new Label(), null, "Retry", 8, 218);
            AddControl(this, new NumericUpDown(), "udRetry", null, 120, 218);
            AddControl(this, new Label(), null, "Send wait", 8, 248);
            ((NumericUpDown)AddControl(this, new NumericUpDown(), "udTxWait", null, 120, 248)).Maximum = 10000;
            AddControl(this, new Label(), "lbStation", "Station", 240, 188);
            AddControl(this, new NumericUpDown(), "udStation", null, 240, 218);
            AddControl(this, new Button(), "bnDefault", "Default", 0, 0).Size = new Size(75, 23);
        }

        /// <summary>
        /// A label and, beside it, panelN holding one checked radio.
        /// </summary>
        private void AddRow(int iPanel, string strLabel, string strLabelText, string strRadio, string strRadioText, int iY)
        {
            AddControl(this, new Label(), strLabel, strLabelText, 8, iY);
            Control Panel = AddControl(this, new Panel(), "panel" + iPanel, null, 120, iY);
            ((RadioButton)AddControl(Panel, new RadioButton(), strRadio, strRadioText, 0, 0)).Checked = true;
        }

        private Control AddControl(Control Parent, Control C, string strName, string strText, int iX, int iY)
        {
            if (strName != null)
                C.Name = strName;
            if (strText != null)
                C.Text = strText;
            C.Bounds = new Rectangle(iX, iY, 110, 24);
            Parent.Controls.Add(C);
            return C;
        }
    }
}
