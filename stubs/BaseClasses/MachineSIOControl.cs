// Stand-in for the HMI editor's library BradeVel.BaseClasses.EditDriver: the editor's node page,
// which holds the model number that the device pages read.
using System.Drawing;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
    public class MachineSIOControl : DriverControl
    {
        public MachineSIOControl()
        {
            Label lbModel = new Label();
            lbModel.Text = "Model";
            lbModel.Bounds = new Rectangle(8, 8, 80, 24);
            NumericUpDown udModel = new NumericUpDown();
            udModel.Name = "udModel";
            udModel.Maximum = 65535;
            udModel.Bounds = new Rectangle(96, 8, 100, 24);
            Controls.Add(lbModel);
            Controls.Add(udModel);
            Size = new Size(204, 40);
        }

        public override uint DoDataExchange(bool bSave)
        {
            DDX_Text(bSave, (NumericUpDown)ControlGet("udModel"), "dev,model");
            return 0;
        }
    }
}
