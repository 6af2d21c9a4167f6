/*
 * Puts the driver's serial port page into a shown form, because Visible reads false for a control
 * whose parent is not shown. The test checks the speed list, that the four radio rows start
 * disabled, which number boxes are visible, and that the page ends exactly at the Default button.
 * It then loads three settings and saves changed selections back into the API object.
 */
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;

namespace BradeVel.Drivers.KEY_KCPU.Tests
{
    public class PortSIOControlTests
    {
        [Fact]
        public void PortPageShowsLoadsAndSaves()
        {
            DriverProperty Property = new DriverProperty();
            DriverAPIs API = Property.DriverAPIs(1);
            DriverControl Page = (DriverControl)Property.NewGUI(1, "guiportsio");
            Form Host = new Form();
            Host.Controls.Add(Page);
            Host.Show();

            ComboBox cbSpeed = (ComboBox)Page.ControlGet("cbSpeed");
            Assert.Equal(5, cbSpeed.Items.Count);
            foreach (string strName in new string[] { "panel2", "panel3", "panel4", "panel5" })
                Assert.False(Page.ControlGet(strName).Enabled);
            Assert.True(Page.ControlGet("udTimeout").Visible);
            Assert.False(Page.ControlGet("udStation").Visible);
            Control bnDefault = Page.ControlGet("bnDefault");
            Assert.Equal(Page.Size, new System.Drawing.Size(bnDefault.Right, bnDefault.Bottom));

            API["[sio],siotype"] = "2";
            API["[sio],speed"] = "1152";
            API["[sio],timeout"] = "5";
            Assert.Equal(0u, Page.DoDataExchange(false));
            Assert.True(((RadioButton)Page.ControlGet("rdRS422_2")).Checked);
            Assert.Equal("115200", cbSpeed.Text);
            Assert.Equal(5m, ((NumericUpDown)Page.ControlGet("udTimeout")).Value);

            cbSpeed.SelectedIndex = 2;
            ((RadioButton)Page.ControlGet("rdRS232c")).Checked = true;
            Assert.Equal(0u, Page.DoDataExchange(true));
            // Speed item 2 saves as the code "0384" and the RS-232C radio as siotype "1". The four
            // rows that were left unchanged save the values of their checked radios.
            Assert.Equal("0384,1,2,2,1,1", string.Join(",", API["[sio],speed"], API["[sio],siotype"],
                API["[sio],length"], API["[sio],parity"], API["[sio],stop"], API["[sio],flow"]));
            Host.Close();
        }
    }
}
