// Stand-in for the HMI editor's library BradeVel.BaseClasses.EditDriver: the base of a driver's
// settings pages, which the editor creates and asks for names, pages, summaries and inquiries.
using System;
using System.Collections;

namespace BradeVel.BaseClasses.EditDriver
{
    public abstract class DriverProperty
    {
        private Hashtable m_APIs = new Hashtable();

        /// <summary>
        /// One API object per driver, made on first use.
        /// </summary>
        public DriverAPIs DriverAPIs(uint DriverID)
        {
            if (m_APIs[DriverID] == null)
                m_APIs[DriverID] = new DriverAPIs();
            return (DriverAPIs)m_APIs[DriverID];
        }

        public virtual IDriverControl NewGUI(uint DriverID, string Group)
        {
            if (Group == "guimachinesio")
                return new MachineSIOControl();
            return null;
        }

        /// <summary>
        /// The setting stored under Key as a number; 0 when it is not set.
        /// </summary>
        public virtual uint InQuiry(uint DriverID, string Key)
        {
            return Convert.ToUInt32(DriverAPIs(DriverID)[Key]);
        }

        public abstract object GetPropertySummary(uint DriverID, string strKey);

        public abstract object GetPropertyName(uint DriverID);

        public abstract object GetPropertyMakerName(uint DriverID);
    }
}
