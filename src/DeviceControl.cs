/*
 * Fills a device-type combo box for an address editor and splits a stored device address into a
 * device name and the rest. ControlInitialize must run first: it sends the KV_7000, KV_NANO and
 * KV_8000 models to FillDeviceCodeSpec and any other model value to FillDeviceCode. Each fill
 * method adds names both to the combo and to m_Tbl, keyed by device code. On load, DoDataExchange
 * parses the address through m_api, reads the device code from the parsed bytes and looks it up in
 * m_Tbl to choose the combo entry. If parsing or lookup fails, it writes the model's default
 * address back and lets the base class load that instead.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.KEY_KCPU
{
    public class DeviceControl : BradeVel.BaseClasses.EditDriver.DeviceControl
    {
        private System.ComponentModel.IContainer components;

        public DeviceControl()
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();

            // m_Tbl maps int device codes to the names shown in the combo; DoDataExchange treats
            // an empty table as not yet filled and returns uint.MaxValue.
            m_Tbl = new Hashtable();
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
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// One row of a model's device table: a display name, a numeric code used as the m_Tbl key,
        /// and flags that decide which address groups may list it.
        /// </summary>
        private class DeviceSpec
        {
            public int m_DeviceCode;
            public string m_Name;
            public bool m_BitDevice;
            /// <summary>
            /// Bit access puts a device in the "guibitdevice" list and word access in the
            /// "guiworddevice" list; "T" (224) has bit access only and so appears just in the bit
            /// list, while "TS" (98) has word access only.
            /// </summary>
            public bool m_BitAccess;
            public bool m_WordAccess;

            public DeviceSpec(string Name, ushort DeviceCode, bool BitDevice, bool BitAccess, bool WordAccess)
            {
                m_DeviceCode = DeviceCode;
                m_Name = Name;
                m_BitDevice = BitDevice;
                m_BitAccess = BitAccess;
                m_WordAccess = WordAccess;
            }
        }

        /// <summary>
        /// Values match the model number passed in as usModel.
        /// </summary>
        private enum PLC_Model
        {
            KV_700_1000 = 0,
            KV_3000_5000 = 1,
            KV_7000 = 2,
            KV_NANO  = 3,
            KV_8000  = 4,
        }

        #region "アクション/メソッドの定義"
        /// <summary>
        /// アドレスオブジェクトで使用するデバイスの一覧を作成する。
        /// </summary>
        private void FillDeviceCodeSpec(string strGroup, ushort usModel, ComboBox ComboDeviceType)
        {
            DeviceSpec[] DeviceTbl;
            // Any model other than KV_7000, KV_8000 and KV_NANO gets an empty table, so only the
            // "guidsystemdevice" group would add anything.
            switch (usModel)
            {
                case (ushort)PLC_Model.KV_7000:
                case (ushort)PLC_Model.KV_8000:
                    {
                        DeviceTbl = new DeviceSpec[]
							{
								new DeviceSpec("R",128,false,true,true),
								new DeviceSpec("B",139,false,true,true),
								new DeviceSpec("MR",130,false,true,true),
								new DeviceSpec("LR",132,false,true,true),
								new DeviceSpec("CR",138,false,true,true),
								new DeviceSpec("VB",140,false,true,true),
								new DeviceSpec("T",224,true,true,false),
								new DeviceSpec("C",225,true,true,false),
								new DeviceSpec("TS",98,false,false,true),
								new DeviceSpec("CS",99,false,false,true),
								new DeviceSpec("TC",96,false,false,true),
								new DeviceSpec("CC",97,false,false,true),
								new DeviceSpec("DM",0,false,true,true),
								new DeviceSpec("EM",16,false,true,true),
								new DeviceSpec("FM",17,false,true,true),
								new DeviceSpec("ZF",18,false,true,true),
								new DeviceSpec("TM",1,false,true,true),
								new DeviceSpec("CM",2,false,true,true),
								new DeviceSpec("W",19,false,true,true),
								new DeviceSpec("VM",20,false,true,true),
								new DeviceSpec("Z",103,false,false,true),
								new DeviceSpec("TRM",100,false,false,true)
							};
                        break;
                    }
                case (ushort)PLC_Model.KV_NANO:
                    {
                        // KV_NANO's table matches the KV_7000/KV_8000 one except that it leaves
                        // out EM, FM, ZF and TRM and adds the CTC and CTH rows.
                        DeviceTbl = new DeviceSpec[]
						{
							new DeviceSpec("R",128,false,true,true),
							new DeviceSpec("B",139,false,true,true),
							new DeviceSpec("MR",130,false,true,true),
							new DeviceSpec("LR",132,false,true,true),
							new DeviceSpec("CR",138,false,true,true),
							new DeviceSpec("VB",140,false,true,true),
							new DeviceSpec("T",224,true,true,false),
							new DeviceSpec("C",225,true,true,false),
							new DeviceSpec("TS",98,false,false,true),
							new DeviceSpec("CS",99,false,false,true),
							new DeviceSpec("TC",96,false,false,true),
							new DeviceSpec("CC",97,false,false,true),
							new DeviceSpec("DM",0,false,true,true),
							new DeviceSpec("TM",1,false,true,true),
							new DeviceSpec("CM",2,false,true,true),
							new DeviceSpec("W",19,false,true,true),
							new DeviceSpec("VM",20,false,true,true),
							new DeviceSpec("Z",103,false,false,true),
							new DeviceSpec("CTC",226,true,true,false),
							new DeviceSpec("CTC",102,false,false,true),
							new DeviceSpec("CTH",101,false,false,true)
						};
                        break;
                    }
                default:
                    {
                        DeviceTbl = new DeviceSpec[] { };
                        break;
                    }
            }

			// The system group ignores the table and offers only DM under code 0; a group name not
			// matched here adds nothing and leaves m_Tbl empty.
			switch(strGroup) 
			{
				case "guidsystemdevice":
					{
						ComboDeviceType.Items.Add("DM");
						m_Tbl[0] = "DM";
						break;
					}
				case "guibitdevice":
					{
						SetSeparator(".");
						// Rows are added in table order, which is also the order the combo shows.
						foreach (DeviceSpec Spec in DeviceTbl)
						{
							if (Spec.m_BitAccess)
							{
								ComboDeviceType.Items.Add(Spec.m_Name);
								m_Tbl[Spec.m_DeviceCode] = Spec.m_Name;
							}
						}
						break;
					}
				case "guiworddevice":
					{
						foreach (DeviceSpec Spec in DeviceTbl)
						{
							if (Spec.m_WordAccess)
							{
								ComboDeviceType.Items.Add(Spec.m_Name);
								m_Tbl[Spec.m_DeviceCode] = Spec.m_Name;
							}
						}
						break;
					}
            }
		}

		/// <summary>
		/// Hand-written lists for KV_700_1000, KV_3000_5000 and any model value not routed to
		/// FillDeviceCodeSpec; an unrecognised model value gets only the entries outside the model
		/// checks.
		/// </summary>
		private void FillDeviceCode(string strGroup, ushort usModel, ComboBox ComboDeviceType)
		{
			switch(strGroup) 
			{
				case "guidsystemdevice":
					{
						ComboDeviceType.Items.Add("DM");
						m_Tbl[0] = "DM";
						break;
					}
				case "guibitdevice":
					{
						// KV_700_1000 lists "..." under code 128, where KV_3000_5000 lists "R";
						// DoDataExchange also uses "..." for addresses that do not start with a
						// letter.
						if( usModel == (ushort)PLC_Model.KV_700_1000 ) 
						{
							ComboDeviceType.Items.Add("...");
							m_Tbl[128]="...";
						}
						if( usModel == (ushort)PLC_Model.KV_3000_5000 ) 
						{
							ComboDeviceType.Items.Add("R");
							m_Tbl[128]="R";
							ComboDeviceType.Items.Add("B");
							m_Tbl[139]="B";
						}
						ComboDeviceType.Items.Add("MR");
						m_Tbl[130]="MR";
						ComboDeviceType.Items.Add("LR");
						m_Tbl[132]="LR";
						ComboDeviceType.Items.Add("CR");
						m_Tbl[138]="CR";
						if( usModel == (ushort)PLC_Model.KV_3000_5000 ) 
						{
							ComboDeviceType.Items.Add("VB");
							m_Tbl[140]="VB";
						}
						ComboDeviceType.Items.Add("T");
						m_Tbl[224]="T";
						ComboDeviceType.Items.Add("C");
						m_Tbl[225]="C";
						ComboDeviceType.Items.Add("CTC");
						m_Tbl[226]="CTC";
						ComboDeviceType.Items.Add("DM");
						m_Tbl[0]="DM";
						ComboDeviceType.Items.Add("EM");
						m_Tbl[16]="EM";
						ComboDeviceType.Items.Add("FM");
						m_Tbl[17]="FM";
						if( usModel == (ushort)PLC_Model.KV_3000_5000 ) 
						{
							ComboDeviceType.Items.Add("ZF");
							m_Tbl[18]="ZF";
						}
						ComboDeviceType.Items.Add("TM");
						m_Tbl[1]="TM";
						ComboDeviceType.Items.Add("CM");
						m_Tbl[2]="CM";
						if( usModel == (ushort)PLC_Model.KV_3000_5000 ) 
						{
							ComboDeviceType.Items.Add("W");
							m_Tbl[19]="W";
							ComboDeviceType.Items.Add("VM");
							m_Tbl[20]="VM";
						}
						if( usModel == (ushort)PLC_Model.KV_700_1000 ) 
						{
							ComboDeviceType.Items.Add("Z");
							m_Tbl[3]="Z";
						}
						// As in FillDeviceCodeSpec, only the bit group sets the "." separator,
						// here after its entries have been added.
						SetSeparator(".");
						break;
					}
				case "guiworddevice":
					{
						if( usModel == (ushort)PLC_Model.KV_700_1000 ) 
						{
							ComboDeviceType.Items.Add("...");
							m_Tbl[128]="...";
						}
						if( usModel == (ushort)PLC_Model.KV_3000_5000 ) 
						{
							ComboDeviceType.Items.Add("R");
							m_Tbl[128]="R";
							ComboDeviceType.Items.Add("B");
							m_Tbl[139]="B";
						}
						ComboDeviceType.Items.Add("MR");
						m_Tbl[130]="MR";
						ComboDeviceType.Items.Add("LR");
						m_Tbl[132]="LR";
						ComboDeviceType.Items.Add("CR");
						m_Tbl[138]="CR";
						if( usModel == (ushort)PLC_Model.KV_3000_5000 ) 
						{
							ComboDeviceType.Items.Add("VB");
							m_Tbl[140]="VB";
						}
						ComboDeviceType.Items.Add("TS");
						m_Tbl[98]="TS";
						ComboDeviceType.Items.Add("CS");
						m_Tbl[99]="CS";
						ComboDeviceType.Items.Add("TC");
						m_Tbl[96]="TC";
						ComboDeviceType.Items.Add("CC");
						m_Tbl[97]="CC";
						ComboDeviceType.Items.Add("DM");
						m_Tbl[0]="DM";
						ComboDeviceType.Items.Add("EM");
						m_Tbl[16]="EM";
						ComboDeviceType.Items.Add("FM");
						m_Tbl[17]="FM";
						if( usModel == (ushort)PLC_Model.KV_3000_5000 ) 
						{
							ComboDeviceType.Items.Add("ZF");
							m_Tbl[18]="ZF";
						}
						ComboDeviceType.Items.Add("TM");
						m_Tbl[1]="TM";
						ComboDeviceType.Items.Add("CM");
						m_Tbl[2]="CM";
						if( usModel == (ushort)PLC_Model.KV_3000_5000 ) 
						{
							ComboDeviceType.Items.Add("W");
							m_Tbl[19]="W";
							ComboDeviceType.Items.Add("VM");
							m_Tbl[20]="VM";
						}
						// "Z" appears once in the combo but under two codes, 3 and 103, so a
						// parsed address with either code resolves to "Z".
						ComboDeviceType.Items.Add("Z");
						m_Tbl[3]="Z";
						m_Tbl[103]="Z";
						ComboDeviceType.Items.Add("TRM");
						m_Tbl[100]="TRM";
						ComboDeviceType.Items.Add("CTH");
						m_Tbl[101]="CTH";
						ComboDeviceType.Items.Add("CTC");
						m_Tbl[102]="CTC";
						break;
					}
            }
        }

        public override void ControlInitialize( string strGroup, ushort usModel, string strAddress )
        {
            // The combo is found by its control name and handed to the fill method that the model
            // selects; strGroup selects which list that method builds.
            ComboBox ComboDeviceType = (ComboBox)ControlGet("ComboDeviceType");

			switch(usModel) 
			{
                case (ushort)PLC_Model.KV_7000:
                case (ushort)PLC_Model.KV_NANO:
                case (ushort)PLC_Model.KV_8000:
                    {
                        FillDeviceCodeSpec(strGroup, usModel, ComboDeviceType);
                        break;
                    }
				default:
				{
					FillDeviceCode(strGroup, usModel, ComboDeviceType);
					break;
				}
			}
        }

        public override uint DoDataExchange(bool bSave)
        {
            // A zero count means no list was built, for example because of a group name the fill
            // methods do not match, and the sentinel is returned before m_api is touched.
            if (m_Tbl.Count == 0)
                return uint.MaxValue;
            // Saving needs no splitting here; the base class stores the edited values.
            if (bSave)
            {
                return base.DoDataExchange(bSave);
            }

            ComboBox ComboDeviceType = (ComboBox)ControlGet("ComboDeviceType");
            TextBox TextAddress = (TextBox)ControlGet("EditAddress");

            string strAddress = (string)m_api["dev,address"];
            bool bBitDevice = false;
            // Bit-group addresses are parsed as bit addresses, and all other groups as word
            // addresses.
            if (Group == "guibitdevice")
            {
                bBitDevice = true;
            }

            byte[] szDeviceItem = null;
            ushort usModel = Convert.ToUInt16(m_api["dev,model"]);

            // A result of 0 means the address parsed; it is then rewritten by DeviceItemToString
            // so that the name-prefix split below works on the form m_api produces.
            if (m_api.StringToDeviceItem(usModel, strAddress, ref szDeviceItem, bBitDevice) == 0)
            {
                m_api.DeviceItemToString(usModel, szDeviceItem, ref strAddress, bBitDevice);
                if (Char.IsLetter(strAddress, 0))
                {
                    // Bytes 2 and 3 of the parsed item hold the device code, low byte first: bytes
                    // 0x80 and 0x00 give 128, which is "R" or "..." depending on the model.
                    ushort usCode = szDeviceItem[2];
                    usCode |= (ushort)(szDeviceItem[3] << 8);
                    // The cast to int matters because the keys were stored as boxed int, and a
                    // boxed ushort never equals a boxed int, so every lookup would miss.
                    string strDeviceName = (string)m_Tbl[(int)usCode];
                    if (strDeviceName != null && strDeviceName != "")
                    {
                        ComboDeviceType.Text = strDeviceName;
                        // The rest of the string after the device name becomes the address text:
                        // "DM100" with name "DM" gives "100".
                        TextAddress.Text = strAddress.Substring(strDeviceName.Length);
                        return 0;
                    }
                }
                else
                {
                    // An address without a leading letter is shown under the "..." entry, with the
                    // whole string as the address.
                    ComboDeviceType.Text = "...";
                    TextAddress.Text = strAddress;
                    return 0;
                }
            }
            // Reached when parsing fails or the code has no name in m_Tbl; bGroup is 0 for system,
            // 1 for bit and 2 for word, and any other group counts as word.
            byte bGroup;
            if (this.Group == "guidsystemdevice")
                bGroup = 0;
            else if (this.Group == "guibitdevice")
                bGroup = 1;
            else
                bGroup = 2;

            m_api.GetDefaultAddress(usModel, bGroup, ref szDeviceItem);
            m_api.DeviceItemToString(usModel, szDeviceItem, ref strAddress, bBitDevice);

            // The default address is written back to m_api so that the base-class load below fills
            // the controls from it.
            m_api["dev,address"] = strAddress;

            return base.DoDataExchange(bSave);
        }
        #endregion "アクション/メソッドの定義"
    }
}
