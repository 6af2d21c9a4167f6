using BradeVel.BaseClasses.EditDriver;
using Xunit;

namespace BradeVel.Drivers.KEY_KCPU.Tests
{
    public class DriverPropertyTests
    {
        private DriverProperty m_Property = new DriverProperty();

        [Fact]
        public void PagesAndInquiry()
        {
            Assert.Null(m_Property.NewGUI(1, "guinone"));

            MachineSIOControl Node = Assert.IsType<MachineSIOControl>(m_Property.NewGUI(1, "guimachinesio"));
            Assert.Equal("guimachinesio", Node.Group);
            Assert.Same(m_Property.DriverAPIs(1), Node.DriverAPIs);

            m_Property.DriverAPIs(1)["[sio],speed"] = "1152";
            Assert.Equal(1152u, m_Property.InQuiry(1, "[sio],speed"));
        }
    }
}
