/*
 * Serial-port settings editor for this driver, with most line settings fixed. The constructor
 * limits the speed list to five rates, disables the length, parity, stop-bit and flow panels
 * together with their labels, hides the station fields and moves the default button.
 * DoDataExchange binds each control to a "[sio],key" entry, passing bSave to every binding call,
 * and always returns 0.
 */
using System.ComponentModel;
using System.Drawing;
using BradeVel.BaseClasses.EditDriver;
using System.Resources;
using System.Windows.Forms;

namespace BradeVel.Drivers.KEY_KCPU
{
    public class PortSIOControl : BradeVel.BaseClasses.EditDriver.PortSIOControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// These fields hold the last timeout, retry and transmit-wait values seen by
        /// DoDataExchange; txwait starts at 0, the decimal default.
        /// </summary>
        decimal decTimeoutOldVal = 3;
        decimal decRetryOldVal = 2;
        decimal decTxWaitOldVal;

        public PortSIOControl()
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();

            ComboBox CB = (ComboBox)ControlGet("cbSpeed");
            CB.Items.Clear();
            CB.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            ControlEnable("panel2",false);
            ControlEnable("lbLength",false);
            ControlEnable("panel3",false);
            ControlEnable("lbParity",false);
            ControlEnable("panel4",false);
            ControlEnable("lbStop",false);
            ControlEnable("panel5",false);
            ControlEnable("lbFlow",false);
            ControlShow("lbStation",false);
            ControlShow("udStation",false);

            Button bnDefault = (Button)ControlGet("bnDefault");
            // Aligns the button's bottom-right corner with the control's: a 400-wide control and a
            // 75-wide button give X = 325.
            bnDefault.Location = new Point(Size.Width-bnDefault.Size.Width, Size.Height-bnDefault.Size.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PortSIOControl));
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PortSIOControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

        }
        #endregion

        #region "アクション/メソッドの定義"
        public override uint DoDataExchange(bool bSave)
        {
            string strGroup = "[sio]";
            // The three interface radio buttons bind to the same "siotype" key, with the values
            // "1", "2" and "4".
            DDX_Radio(bSave, "rdRS232c", string.Format("{0},{1}", strGroup, "siotype"), "1");
            DDX_Radio(bSave, "rdRS422_2", string.Format("{0},{1}", strGroup, "siotype"), "2");
            DDX_Radio(bSave, "rdRS422_4", string.Format("{0},{1}", strGroup, "siotype"), "4");

            // The code list has one entry per speed item, in the same order: 9600 sits beside
            // "0096" and 115200 beside "1152".
            DDX_Combo(bSave, "cbSpeed", string.Format("{0},{1}", strGroup, "speed"), new string[] { "0096", "0192", "0384", "0576", "1152" });

            // With their panels disabled, length, parity, stop and flow each bind only one radio
            // button, with a fixed value.
            DDX_Radio(bSave, "rdLength8", string.Format("{0},{1}", strGroup, "length"), "2");

            DDX_Radio(bSave, "rdParityEven", string.Format("{0},{1}", strGroup, "parity"), "2");

            DDX_Radio(bSave, "rdStop1", string.Format("{0},{1}", strGroup, "stop"), "1");

            DDX_Radio(bSave, "rdFlowNone", string.Format("{0},{1}", strGroup, "flow"), "1");

            NumericUpDown udTimeout = (NumericUpDown)ControlGet("udTimeout");
            DDX_Text(bSave, udTimeout, string.Format("{0},{1}", strGroup, "timeout"));
            // The value is read back after the exchange, so the field holds either the saved value
            // or the one just loaded.
            decTimeoutOldVal = udTimeout.Value;

            NumericUpDown udRetry = (NumericUpDown)ControlGet("udRetry");
            DDX_Text(bSave, udRetry, string.Format("{0},{1}", strGroup, "retry"));
            decRetryOldVal = udRetry.Value;

            NumericUpDown udTxWait = (NumericUpDown)ControlGet("udTxWait");
            DDX_Text(bSave, udTxWait, string.Format("{0},{1}", strGroup, "txwait"));
            decTxWaitOldVal = udTxWait.Value;

            return 0;
        }
        #endregion
    }
}
