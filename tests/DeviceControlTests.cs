using BradeVel.BaseClasses.EditDriver;
using Xunit;

namespace BradeVel.Drivers.KEY_KCPU.Tests
{
    public class DeviceControlTests
    {
        private DriverProperty m_Property = new DriverProperty();

        /// <summary>
        /// Opens a device page as the editor does and loads address strAddress of model usModel.
        /// </summary>
        private DeviceControl Load(string strGroup, ushort usModel, string strAddress)
        {
            m_Property.DriverAPIs(1)["dev,model"] = usModel.ToString();
            m_Property.DriverAPIs(1)["dev,address"] = strAddress;
            DeviceControl Page = (DeviceControl)m_Property.NewGUI(1, strGroup);
            Page.ControlInitialize(strGroup, usModel, strAddress);
            Assert.Equal(0u, Page.DoDataExchange(false));
            return Page;
        }

        private static string Shown(DeviceControl Page)
        {
            return Page.ControlGet("ComboDeviceType").Text + "|" + Page.ControlGet("EditAddress").Text;
        }

        [Fact]
        public void WordPageLoadsAndSavesAnAddress()
        {
            DeviceControl Page = Load("guiworddevice", 2, "dm0100");
            Assert.Equal("DM|100", Shown(Page));

            Page.ControlGet("EditAddress").Text = "250";
            Assert.Equal(0u, Page.DoDataExchange(true));
            Assert.Equal("DM250", m_Property.DriverAPIs(1)["dev,address"]);
        }

        [Fact]
        public void DeviceListsAndDefaults()
        {
            // CTC has the bit code 226 on the bit page and the word code 102 on the word page.
            Assert.Equal("CTC|5.3", Shown(Load("guibitdevice", 3, "CTC5.3")));
            Assert.Equal("CTC|5", Shown(Load("guiworddevice", 3, "ctc5")));
            // Model 0 writes relay R without its name.
            Assert.Equal("...|100", Shown(Load("guiworddevice", 0, "R100")));
            // An address that does not parse, or that the group does not list, gives the default.
            Assert.Equal("MR|0", Shown(Load("guibitdevice", 2, "XY12")));
            Assert.Equal("DM|0", Shown(Load("guidsystemdevice", 2, "EM5")));
            Assert.Equal("DM0", m_Property.DriverAPIs(1)["dev,address"]);
        }

        [Fact]
        public void ExchangeRefusals()
        {
            DeviceControl Page = (DeviceControl)m_Property.NewGUI(1, "guiworddevice");
            Assert.Equal(uint.MaxValue, Page.DoDataExchange(false));

            Page = Load("guibitdevice", 1, "MR10.2");
            Page.ControlGet("EditAddress").Text = "";
            Assert.Equal(1u, Page.DoDataExchange(true));
            Page.ControlGet("EditAddress").Text = "1.2.3";
            Assert.Equal(1u, Page.DoDataExchange(true));
            Assert.Equal("MR10.2", m_Property.DriverAPIs(1)["dev,address"]);
        }
    }
}
