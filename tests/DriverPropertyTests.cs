/*
 * Checks the driver's name and maker, and its two summaries built from stored settings. It also
 * checks that an unknown group gives no page, that the node page carries its group and the shared
 * API object, and that InQuiry reads a setting as a number. Parallel test runs are turned off for
 * the whole assembly.
 */
using BradeVel.BaseClasses.EditDriver;
using Xunit;

// Windows Forms under Mono is not safe for pages made on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BradeVel.Drivers.KEY_KCPU.Tests
{
    public class DriverPropertyTests
    {
        private DriverProperty m_Property = new DriverProperty();

        [Fact]
        public void NameAndMaker()
        {
            Assert.Equal("KV series CPU port", m_Property.GetPropertyName(1));
            Assert.Equal("KEYENCE", m_Property.GetPropertyMakerName(1));
        }

        [Fact]
        public void Summaries()
        {
            DriverAPIs API = m_Property.DriverAPIs(1);
            API["[sio],siotype"] = "4";
            API["[sio],speed"] = "0192";
            API["[sio],retry"] = "7";
            API["dev,model"] = "3";
            // The siotype "4" is shown as the 4-wire radio and the speed code "0192" as 19200.
            // Keys that were never set show the page's defaults.
            Assert.Equal("RS-422 4-wire, 19200, 8, Even, 1, None, 0, 7, 0", m_Property.GetPropertySummary(1, "[sio,summary]"));
            Assert.Equal("3", m_Property.GetPropertySummary(1, "[node,summary]"));
            Assert.Null(m_Property.GetPropertySummary(1, "[dev,summary]"));
        }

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
