/*
 * Creates this driver's editor controls by group name and answers the queries for the driver's
 * name, maker name and summaries. NewGUI maps a group to a new control and, before returning it,
 * sets the control's DriverAPIs for the given driver ID and its Group, which DeviceControl reads
 * when loading. GetPropertySummary builds the matching port or node control through NewGUI and
 * returns that control's summary.
 */
using System.Reflection;
using System.Resources;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.KEY_KCPU
{
    public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
    {
        public DriverProperty()
        {
        }

        public override IDriverControl NewGUI(uint DriverID, string Group)
        {
            IDriverControl GUI = null;

            // The first switch handles the port control and a base-created node control; the
            // second covers the three device groups and replaces the node control with a
            // MachineSIOControl.
            switch (Group)
            {
                case "guiportsio":
                    GUI = new PortSIOControl();
                    break;
                case "guimachinesio":
                    GUI = base.NewGUI(DriverID, Group);
                    break;
            }

            switch (Group)
            {
                case "guibitdevice":
                    GUI = new DeviceControl();
                    break;
                case "guiworddevice":
                    GUI = new DeviceControl();
                    break;
                case "guidsystemdevice":
                    GUI = new DeviceControl();
                    break;
                case "guimachinesio":
                    GUI = new MachineSIOControl();
                    break;
            }

            // Any other group name gives null; the casts below throw if a created control does not
            // derive from DriverControl.
            if (GUI == null) return null;

            ((DriverControl)GUI).DriverAPIs = DriverAPIs(DriverID);
            ((DriverControl)GUI).Group = Group;

            return GUI;
        }

        public override uint InQuiry(uint DriverID, string Key)
        {
            return base.InQuiry(DriverID, Key);
        }

        public override object GetPropertySummary(uint DriverID, string strKey)
        {
            DriverControl GUI = null;

            // Only the "[node,summary]" and "[sio,summary]" keys have a summary; every other key
            // returns null.
            switch (strKey)
            {
                case "[node,summary]":
                    GUI = NewGUI(DriverID, "guimachinesio") as DriverControl;
                    break;
                case "[sio,summary]":
                    GUI = NewGUI(DriverID, "guiportsio") as DriverControl;
                    break;
            }
            if (GUI == null) return null;
            return GUI.GetSummary();
        }

        public override object GetPropertyName(uint DriverID)
        {
            // The resource base name follows this type's namespace, here
            // "BradeVel.Drivers.KEY_KCPU.String". ResourceManager returns null for a key it does
            // not hold.
            string strResource = string.Format("{0}.String", this.GetType().Namespace);
            ResourceManager RM = new ResourceManager(strResource, Assembly.GetExecutingAssembly());
            return RM.GetString("Name");
        }

        public override object GetPropertyMakerName(uint DriverID)
        {
            // Uses the same resource set as GetPropertyName, read under the key "MakerName".
            string strResource = string.Format("{0}.String", this.GetType().Namespace);
            ResourceManager RM = new ResourceManager(strResource, Assembly.GetExecutingAssembly());
            return RM.GetString("MakerName");
        }
    }
}
