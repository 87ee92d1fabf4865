/*
 * Options dialog that edits a private copy of program settings and writes it back only on OK or
 * Apply. The owner assigns the device, instrument-map, data, undo and plugin objects through the
 * Slot properties and then calls InitSetting, which copies the current values into fields and
 * controls. Each change handler updates its field and clears SettingUpdated, which enables Apply.
 * UpdateSetting pushes the fields to the static settings and device objects, marks them applied
 * and raises DataChanged. The device-enable and bus-assignment lists are drawn by hand in picture
 * boxes with 16-pixel rows, where a click maps the row plus the scroll bar's offset to an array
 * index.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NextMIDI_110.MIDIInPort;
using NextMIDI_110.MIDIOutPort;
using NextMIDI_110.Data;
using NextMIDI_110;
using NextMIDI110;
using NextMIDI110.DataElement;

namespace NextMIDI_110
{
	/// <summary>
	/// frmOption の概要の説明です。
	/// </summary>
	public class frmOption : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The designer starts this button disabled, and afterwards only the SettingUpdated setter
		/// changes its Enabled state.
		/// </summary>
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnCloseOption;
		private System.Windows.Forms.TabPage tabPlugin;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.LinkLabel llbPluginHP;
		private System.Windows.Forms.Label lblPluginComment;
		private System.Windows.Forms.Label lblPluginRight;
		private System.Windows.Forms.Label lblPluginName;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Items are PluginInfo structs, so the handlers unbox SelectedItem back to PluginInfo to
		/// reach the plugin.
		/// </summary>
		private System.Windows.Forms.ListBox lstPlugin;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tabDevice;
		/// <summary>
		/// Items are MIDIInPortInfo objects added by AdjustKeyboardPort, so SelectedItem is cast
		/// back to that type to read ID.
		/// </summary>
		private System.Windows.Forms.ComboBox cbbKeyboardPort;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// Its Value is mirrored into MIDIInShowY, the index of the device drawn in the top row of
		/// picMIDIIn.
		/// </summary>
		private System.Windows.Forms.VScrollBar vsbMIDIIn;
		private System.Windows.Forms.VScrollBar vsbMIDIOut;
		private System.Windows.Forms.PictureBox picMIDIOut;
		private System.Windows.Forms.PictureBox picMIDIIn;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TabPage tabOutPort;
		/// <summary>
		/// Its Value is mirrored into MIDIOutBUSShowY, the index of the bus drawn in the top row of
		/// picMIDIOutBUS.
		/// </summary>
		private System.Windows.Forms.VScrollBar vsbMIDIOutBUS;
		private System.Windows.Forms.PictureBox picMIDIOutBUS;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TabPage tabInPort;
		private System.Windows.Forms.VScrollBar vsbMIDIInBUS;
		private System.Windows.Forms.PictureBox picMIDIInBUS;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TabPage tabFile;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.CheckBox chkLCharacterExt;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label lblGMPrefer;
		/// <summary>
		/// Items are map titles as plain strings, so the selected item's text is the value stored
		/// in DefaultInstMap.
		/// </summary>
		private System.Windows.Forms.ComboBox cbbDefaultInstMap;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox chkCombineMLSB;
		private System.Windows.Forms.TabPage tabInput;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TabControl tabControl;
		/// <summary>
		/// Parsed on every text change into StepWait, so a half-typed number is taken as soon as it
		/// parses.
		/// </summary>
		private System.Windows.Forms.TextBox txtStepWait;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtUndoCount;

		public frmOption( )
		{
			// The controls exist after this call but show no settings until the owner calls
			// InitSetting.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOption));
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCloseOption = new System.Windows.Forms.Button();
			this.tabPlugin = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.llbPluginHP = new System.Windows.Forms.LinkLabel();
			this.lblPluginComment = new System.Windows.Forms.Label();
			this.lblPluginRight = new System.Windows.Forms.Label();
			this.lblPluginName = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lstPlugin = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabDevice = new System.Windows.Forms.TabPage();
			this.cbbKeyboardPort = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.vsbMIDIIn = new System.Windows.Forms.VScrollBar();
			this.vsbMIDIOut = new System.Windows.Forms.VScrollBar();
			this.picMIDIOut = new System.Windows.Forms.PictureBox();
			this.picMIDIIn = new System.Windows.Forms.PictureBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.tabOutPort = new System.Windows.Forms.TabPage();
			this.vsbMIDIOutBUS = new System.Windows.Forms.VScrollBar();
			this.picMIDIOutBUS = new System.Windows.Forms.PictureBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tabInPort = new System.Windows.Forms.TabPage();
			this.vsbMIDIInBUS = new System.Windows.Forms.VScrollBar();
			this.picMIDIInBUS = new System.Windows.Forms.PictureBox();
			this.label11 = new System.Windows.Forms.Label();
			this.tabFile = new System.Windows.Forms.TabPage();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.chkLCharacterExt = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lblGMPrefer = new System.Windows.Forms.Label();
			this.cbbDefaultInstMap = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.chkCombineMLSB = new System.Windows.Forms.CheckBox();
			this.tabInput = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtUndoCount = new System.Windows.Forms.TextBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.txtStepWait = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPlugin.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabDevice.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picMIDIOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picMIDIIn)).BeginInit();
			this.tabOutPort.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picMIDIOutBUS)).BeginInit();
			this.tabInPort.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picMIDIInBUS)).BeginInit();
			this.tabFile.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabInput.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnUpdate
			// 
			this.btnUpdate.Enabled = false;
			this.btnUpdate.Location = new System.Drawing.Point(428, 317);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(72, 24);
			this.btnUpdate.TabIndex = 6;
			this.btnUpdate.Text = "適用";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(348, 317);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCloseOption
			// 
			this.btnCloseOption.Location = new System.Drawing.Point(268, 317);
			this.btnCloseOption.Name = "btnCloseOption";
			this.btnCloseOption.Size = new System.Drawing.Size(72, 24);
			this.btnCloseOption.TabIndex = 4;
			this.btnCloseOption.Text = "OK";
			this.btnCloseOption.UseVisualStyleBackColor = true;
			this.btnCloseOption.Click += new System.EventHandler(this.btnCloseOption_Click);
			// 
			// tabPlugin
			// 
			this.tabPlugin.BackColor = System.Drawing.SystemColors.Control;
			this.tabPlugin.Controls.Add(this.groupBox1);
			this.tabPlugin.Controls.Add(this.lstPlugin);
			this.tabPlugin.Controls.Add(this.label1);
			this.tabPlugin.Location = new System.Drawing.Point(4, 21);
			this.tabPlugin.Name = "tabPlugin";
			this.tabPlugin.Size = new System.Drawing.Size(496, 287);
			this.tabPlugin.TabIndex = 6;
			this.tabPlugin.Text = "プラグイン";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.llbPluginHP);
			this.groupBox1.Controls.Add(this.lblPluginComment);
			this.groupBox1.Controls.Add(this.lblPluginRight);
			this.groupBox1.Controls.Add(this.lblPluginName);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(168, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(320, 272);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "情報";
			// 
			// llbPluginHP
			// 
			this.llbPluginHP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.llbPluginHP.Location = new System.Drawing.Point(72, 48);
			this.llbPluginHP.Name = "llbPluginHP";
			this.llbPluginHP.Size = new System.Drawing.Size(240, 16);
			this.llbPluginHP.TabIndex = 8;
			this.llbPluginHP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.llbPluginHP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbPluginHP_LinkClicked);
			// 
			// lblPluginComment
			// 
			this.lblPluginComment.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPluginComment.Location = new System.Drawing.Point(8, 80);
			this.lblPluginComment.Name = "lblPluginComment";
			this.lblPluginComment.Size = new System.Drawing.Size(304, 192);
			this.lblPluginComment.TabIndex = 7;
			// 
			// lblPluginRight
			// 
			this.lblPluginRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPluginRight.Location = new System.Drawing.Point(72, 32);
			this.lblPluginRight.Name = "lblPluginRight";
			this.lblPluginRight.Size = new System.Drawing.Size(240, 16);
			this.lblPluginRight.TabIndex = 6;
			this.lblPluginRight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPluginName
			// 
			this.lblPluginName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPluginName.Location = new System.Drawing.Point(72, 16);
			this.lblPluginName.Name = "lblPluginName";
			this.lblPluginName.Size = new System.Drawing.Size(240, 16);
			this.lblPluginName.TabIndex = 4;
			this.lblPluginName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label5.Location = new System.Drawing.Point(8, 64);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 16);
			this.label5.TabIndex = 3;
			this.label5.Text = "コメント";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label4.Location = new System.Drawing.Point(8, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "HP";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point(8, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "著作権";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Location = new System.Drawing.Point(8, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "名前";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstPlugin
			// 
			this.lstPlugin.FormattingEnabled = true;
			this.lstPlugin.ItemHeight = 12;
			this.lstPlugin.Location = new System.Drawing.Point(8, 24);
			this.lstPlugin.Name = "lstPlugin";
			this.lstPlugin.Size = new System.Drawing.Size(152, 256);
			this.lstPlugin.TabIndex = 1;
			this.lstPlugin.SelectedIndexChanged += new System.EventHandler(this.lstPlugin_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "動作中のプラグイン";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabDevice
			// 
			this.tabDevice.BackColor = System.Drawing.SystemColors.Control;
			this.tabDevice.Controls.Add(this.cbbKeyboardPort);
			this.tabDevice.Controls.Add(this.label9);
			this.tabDevice.Controls.Add(this.groupBox2);
			this.tabDevice.Location = new System.Drawing.Point(4, 21);
			this.tabDevice.Name = "tabDevice";
			this.tabDevice.Size = new System.Drawing.Size(496, 287);
			this.tabDevice.TabIndex = 4;
			this.tabDevice.Text = "MIDIデバイス";
			// 
			// cbbKeyboardPort
			// 
			this.cbbKeyboardPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbKeyboardPort.FormattingEnabled = true;
			this.cbbKeyboardPort.Location = new System.Drawing.Point(136, 8);
			this.cbbKeyboardPort.Name = "cbbKeyboardPort";
			this.cbbKeyboardPort.Size = new System.Drawing.Size(352, 20);
			this.cbbKeyboardPort.TabIndex = 2;
			this.cbbKeyboardPort.SelectedIndexChanged += new System.EventHandler(this.cbbKeyboardPort_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label9.Location = new System.Drawing.Point(8, 8);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(120, 16);
			this.label9.TabIndex = 1;
			this.label9.Text = "鍵盤用MIDI入力ポート";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.vsbMIDIIn);
			this.groupBox2.Controls.Add(this.vsbMIDIOut);
			this.groupBox2.Controls.Add(this.picMIDIOut);
			this.groupBox2.Controls.Add(this.picMIDIIn);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Location = new System.Drawing.Point(8, 32);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(480, 248);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "使用するポート";
			// 
			// vsbMIDIIn
			// 
			this.vsbMIDIIn.LargeChange = 13;
			this.vsbMIDIIn.Location = new System.Drawing.Point(216, 32);
			this.vsbMIDIIn.Name = "vsbMIDIIn";
			this.vsbMIDIIn.Size = new System.Drawing.Size(16, 208);
			this.vsbMIDIIn.TabIndex = 5;
			this.vsbMIDIIn.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbMIDIIn_Scroll);
			// 
			// vsbMIDIOut
			// 
			this.vsbMIDIOut.LargeChange = 13;
			this.vsbMIDIOut.Location = new System.Drawing.Point(456, 32);
			this.vsbMIDIOut.Name = "vsbMIDIOut";
			this.vsbMIDIOut.Size = new System.Drawing.Size(16, 208);
			this.vsbMIDIOut.TabIndex = 4;
			this.vsbMIDIOut.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbMIDIOut_Scroll);
			// 
			// picMIDIOut
			// 
			this.picMIDIOut.BackColor = System.Drawing.Color.White;
			this.picMIDIOut.Location = new System.Drawing.Point(248, 32);
			this.picMIDIOut.Name = "picMIDIOut";
			this.picMIDIOut.Size = new System.Drawing.Size(208, 208);
			this.picMIDIOut.TabIndex = 3;
			this.picMIDIOut.TabStop = false;
			this.picMIDIOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMIDIOut_MouseDown);
			this.picMIDIOut.Paint += new System.Windows.Forms.PaintEventHandler(this.picMIDIOut_Paint);
			// 
			// picMIDIIn
			// 
			this.picMIDIIn.BackColor = System.Drawing.Color.White;
			this.picMIDIIn.Location = new System.Drawing.Point(8, 32);
			this.picMIDIIn.Name = "picMIDIIn";
			this.picMIDIIn.Size = new System.Drawing.Size(208, 208);
			this.picMIDIIn.TabIndex = 2;
			this.picMIDIIn.TabStop = false;
			this.picMIDIIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMIDIIn_MouseDown);
			this.picMIDIIn.Paint += new System.Windows.Forms.PaintEventHandler(this.picMIDIIn_Paint);
			// 
			// label7
			// 
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7.Location = new System.Drawing.Point(248, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(224, 16);
			this.label7.TabIndex = 1;
			this.label7.Text = "MIDI OUT";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.Location = new System.Drawing.Point(8, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(224, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "MIDI IN";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabOutPort
			// 
			this.tabOutPort.BackColor = System.Drawing.SystemColors.Control;
			this.tabOutPort.Controls.Add(this.vsbMIDIOutBUS);
			this.tabOutPort.Controls.Add(this.picMIDIOutBUS);
			this.tabOutPort.Controls.Add(this.label10);
			this.tabOutPort.Location = new System.Drawing.Point(4, 21);
			this.tabOutPort.Name = "tabOutPort";
			this.tabOutPort.Size = new System.Drawing.Size(496, 287);
			this.tabOutPort.TabIndex = 3;
			this.tabOutPort.Text = "MIDI出力ポート";
			// 
			// vsbMIDIOutBUS
			// 
			this.vsbMIDIOutBUS.LargeChange = 16;
			this.vsbMIDIOutBUS.Location = new System.Drawing.Point(472, 24);
			this.vsbMIDIOutBUS.Maximum = 63;
			this.vsbMIDIOutBUS.Name = "vsbMIDIOutBUS";
			this.vsbMIDIOutBUS.Size = new System.Drawing.Size(16, 256);
			this.vsbMIDIOutBUS.TabIndex = 2;
			this.vsbMIDIOutBUS.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbMIDIOutBUS_Scroll);
			// 
			// picMIDIOutBUS
			// 
			this.picMIDIOutBUS.BackColor = System.Drawing.Color.White;
			this.picMIDIOutBUS.Location = new System.Drawing.Point(8, 24);
			this.picMIDIOutBUS.Name = "picMIDIOutBUS";
			this.picMIDIOutBUS.Size = new System.Drawing.Size(464, 256);
			this.picMIDIOutBUS.TabIndex = 1;
			this.picMIDIOutBUS.TabStop = false;
			this.picMIDIOutBUS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMIDIOutBUS_MouseDown);
			this.picMIDIOutBUS.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picMIDIOutBUS_MouseMove);
			this.picMIDIOutBUS.Paint += new System.Windows.Forms.PaintEventHandler(this.picMIDIOutBUS_Paint);
			// 
			// label10
			// 
			this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label10.Location = new System.Drawing.Point(8, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(480, 16);
			this.label10.TabIndex = 0;
			this.label10.Text = "MIDI出力 ポート割当";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabInPort
			// 
			this.tabInPort.BackColor = System.Drawing.SystemColors.Control;
			this.tabInPort.Controls.Add(this.vsbMIDIInBUS);
			this.tabInPort.Controls.Add(this.picMIDIInBUS);
			this.tabInPort.Controls.Add(this.label11);
			this.tabInPort.Location = new System.Drawing.Point(4, 21);
			this.tabInPort.Name = "tabInPort";
			this.tabInPort.Size = new System.Drawing.Size(496, 287);
			this.tabInPort.TabIndex = 2;
			this.tabInPort.Text = "MIDI入力ポート";
			// 
			// vsbMIDIInBUS
			// 
			this.vsbMIDIInBUS.LargeChange = 16;
			this.vsbMIDIInBUS.Location = new System.Drawing.Point(472, 24);
			this.vsbMIDIInBUS.Maximum = 63;
			this.vsbMIDIInBUS.Name = "vsbMIDIInBUS";
			this.vsbMIDIInBUS.Size = new System.Drawing.Size(16, 256);
			this.vsbMIDIInBUS.TabIndex = 5;
			this.vsbMIDIInBUS.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbMIDIInBUS_Scroll);
			// 
			// picMIDIInBUS
			// 
			this.picMIDIInBUS.BackColor = System.Drawing.Color.White;
			this.picMIDIInBUS.Location = new System.Drawing.Point(8, 24);
			this.picMIDIInBUS.Name = "picMIDIInBUS";
			this.picMIDIInBUS.Size = new System.Drawing.Size(464, 256);
			this.picMIDIInBUS.TabIndex = 4;
			this.picMIDIInBUS.TabStop = false;
			this.picMIDIInBUS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMIDIInBUS_MouseDown);
			this.picMIDIInBUS.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picMIDIInBUS_MouseMove);
			this.picMIDIInBUS.Paint += new System.Windows.Forms.PaintEventHandler(this.picMIDIInBUS_Paint);
			// 
			// label11
			// 
			this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label11.Location = new System.Drawing.Point(8, 8);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(480, 16);
			this.label11.TabIndex = 3;
			this.label11.Text = "MIDI入力 ポート割当";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabFile
			// 
			this.tabFile.BackColor = System.Drawing.SystemColors.Control;
			this.tabFile.Controls.Add(this.groupBox9);
			this.tabFile.Controls.Add(this.groupBox3);
			this.tabFile.Location = new System.Drawing.Point(4, 21);
			this.tabFile.Name = "tabFile";
			this.tabFile.Padding = new System.Windows.Forms.Padding(3);
			this.tabFile.Size = new System.Drawing.Size(496, 287);
			this.tabFile.TabIndex = 1;
			this.tabFile.Text = "ファイル";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.chkLCharacterExt);
			this.groupBox9.Location = new System.Drawing.Point(8, 136);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(232, 40);
			this.groupBox9.TabIndex = 3;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "その他";
			// 
			// chkLCharacterExt
			// 
			this.chkLCharacterExt.AutoSize = true;
			this.chkLCharacterExt.Location = new System.Drawing.Point(8, 16);
			this.chkLCharacterExt.Name = "chkLCharacterExt";
			this.chkLCharacterExt.Size = new System.Drawing.Size(133, 16);
			this.chkLCharacterExt.TabIndex = 2;
			this.chkLCharacterExt.Text = "拡張子を大文字にする";
			this.chkLCharacterExt.UseVisualStyleBackColor = true;
			this.chkLCharacterExt.CheckedChanged += new System.EventHandler(this.chkLCharacterExt_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lblGMPrefer);
			this.groupBox3.Controls.Add(this.cbbDefaultInstMap);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.chkCombineMLSB);
			this.groupBox3.Location = new System.Drawing.Point(8, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(232, 120);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "インポート時動作";
			// 
			// lblGMPrefer
			// 
			this.lblGMPrefer.Location = new System.Drawing.Point(8, 96);
			this.lblGMPrefer.Name = "lblGMPrefer";
			this.lblGMPrefer.Size = new System.Drawing.Size(216, 16);
			this.lblGMPrefer.TabIndex = 1;
			this.lblGMPrefer.Text = "( GM推奨です )";
			this.lblGMPrefer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cbbDefaultInstMap
			// 
			this.cbbDefaultInstMap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbDefaultInstMap.FormattingEnabled = true;
			this.cbbDefaultInstMap.Location = new System.Drawing.Point(8, 64);
			this.cbbDefaultInstMap.Name = "cbbDefaultInstMap";
			this.cbbDefaultInstMap.Size = new System.Drawing.Size(216, 20);
			this.cbbDefaultInstMap.TabIndex = 1;
			this.cbbDefaultInstMap.SelectedIndexChanged += new System.EventHandler(this.cbbDefaultInstMap_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 40);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(216, 16);
			this.label8.TabIndex = 1;
			this.label8.Text = "標準楽器マップ";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkCombineMLSB
			// 
			this.chkCombineMLSB.AutoSize = true;
			this.chkCombineMLSB.Location = new System.Drawing.Point(8, 16);
			this.chkCombineMLSB.Name = "chkCombineMLSB";
			this.chkCombineMLSB.Size = new System.Drawing.Size(168, 16);
			this.chkCombineMLSB.TabIndex = 1;
			this.chkCombineMLSB.Text = "Program, MSB, LSBをまとめる";
			this.chkCombineMLSB.UseVisualStyleBackColor = true;
			this.chkCombineMLSB.CheckedChanged += new System.EventHandler(this.chkCombineMLSB_CheckedChanged);
			// 
			// tabInput
			// 
			this.tabInput.BackColor = System.Drawing.SystemColors.Control;
			this.tabInput.Controls.Add(this.groupBox4);
			this.tabInput.Controls.Add(this.groupBox7);
			this.tabInput.Location = new System.Drawing.Point(4, 21);
			this.tabInput.Name = "tabInput";
			this.tabInput.Padding = new System.Windows.Forms.Padding(3);
			this.tabInput.Size = new System.Drawing.Size(496, 287);
			this.tabInput.TabIndex = 0;
			this.tabInput.Text = "入力処理";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label14);
			this.groupBox4.Controls.Add(this.txtUndoCount);
			this.groupBox4.Location = new System.Drawing.Point(8, 56);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(176, 40);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "アンドゥ";
			this.groupBox4.Visible = false;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(72, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(96, 16);
			this.label14.TabIndex = 4;
			this.label14.Text = "回まで有効にする";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtUndoCount
			// 
			this.txtUndoCount.Location = new System.Drawing.Point(8, 16);
			this.txtUndoCount.Name = "txtUndoCount";
			this.txtUndoCount.Size = new System.Drawing.Size(64, 19);
			this.txtUndoCount.TabIndex = 4;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.txtStepWait);
			this.groupBox7.Controls.Add(this.label13);
			this.groupBox7.Controls.Add(this.label12);
			this.groupBox7.Location = new System.Drawing.Point(8, 8);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(176, 40);
			this.groupBox7.TabIndex = 2;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "ステップ入力";
			// 
			// txtStepWait
			// 
			this.txtStepWait.Location = new System.Drawing.Point(48, 16);
			this.txtStepWait.Name = "txtStepWait";
			this.txtStepWait.Size = new System.Drawing.Size(64, 19);
			this.txtStepWait.TabIndex = 4;
			this.txtStepWait.TextChanged += new System.EventHandler(this.txtStepWait_TextChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(112, 16);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(48, 16);
			this.label13.TabIndex = 5;
			this.label13.Text = "ms";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(40, 16);
			this.label12.TabIndex = 4;
			this.label12.Text = "和音";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabInput);
			this.tabControl.Controls.Add(this.tabFile);
			this.tabControl.Controls.Add(this.tabInPort);
			this.tabControl.Controls.Add(this.tabOutPort);
			this.tabControl.Controls.Add(this.tabDevice);
			this.tabControl.Controls.Add(this.tabPlugin);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(504, 312);
			this.tabControl.TabIndex = 1;
			// 
			// frmOption
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(506, 352);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnCloseOption);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOption";
			this.ShowInTaskbar = false;
			this.Text = "Next MIDI - オプション";
			this.TopMost = true;
			this.tabPlugin.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabDevice.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picMIDIOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picMIDIIn)).EndInit();
			this.tabOutPort.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picMIDIOutBUS)).EndInit();
			this.tabInPort.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picMIDIInBUS)).EndInit();
			this.tabFile.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabInput.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Raised after UpdateSetting has pushed the new values to the program.
		/// </summary>
		public event System.EventHandler DataChanged;
		/// <summary>
		/// Only UpdateSetting calls this, after the new values have been pushed out, so subscribers
		/// see the applied state.
		/// </summary>
		protected void OnDataChanged( )
		{
			if( DataChanged != null )
			{
				DataChanged( this, new EventArgs() );
			}
		}
		/// <summary>
		/// These defaults apply only until InitSetting loads the current values.
		/// </summary>
		private int StepWait = 20;

		/// <summary>
		/// Filled from the undo manager in InitSetting and shown in txtUndoCount.
		/// </summary>
		private int UndoCount = 20;

		/// <summary>
		/// Mirrors chkCombineMLSB and is copied to NextMIDIProgram.CombineMLSB by UpdateSetting.
		/// </summary>
		private bool CombineMLSB = true;

		/// <summary>
		/// Title of the chosen instrument map. InitSetting selects the combo item whose string
		/// equals it.
		/// </summary>
		private string DefaultInstMap = "";

		/// <summary>
		/// 64 buses per direction, matching the scroll bars' Maximum of 63.
		/// </summary>
		private int[] MIDIInBUSPortID = new int[64];

		/// <summary>
		/// Entry i holds the port ID for bus i + 1. The click cycle writes 0 after the last active
		/// port, and Paint shows no port name for an ID that matches no active port.
		/// </summary>
		private int[] MIDIOutBUSPortID = new int[64];

		/// <summary>
		/// These references are supplied through the Slot properties and are not created here.
		/// </summary>
		private NextMIDI_110.Instrument.InstMapList p_InstMapList;
		private MIDIOutPort.MIDIOut p_MIDIOutSlot;
		private NextMIDI_110.MIDIInPort.MIDIIn p_MIDIIn;
		private NextMIDI_110.Data.MIDIData p_MIDIData;
		private UndoManager p_UndoManager;
		private PluginManager p_PluginManager;
		/// <summary>
		/// Mirrors chkLCharacterExt and is copied to CommonParam.LCharacterExt by UpdateSetting.
		/// </summary>
		private bool LCharacterExt;

		/// <summary>
		/// Backing field for SettingUpdated, where true means nothing is waiting to be applied. The
		/// initializer bypasses the setter, so btnUpdate's disabled state comes from the designer.
		/// </summary>
		private bool p_SettingUpdated = true;

		/// <summary>
		/// Zero-based visible row under the pointer in picMIDIInBUS. MouseMove sets it, and
		/// MouseDown and Paint read it.
		/// </summary>
		private int MIDIInBUSMouseY;

		/// <summary>
		/// Bus index shown in the top row. A user can scroll it from 0 to 48, because the Value
		/// reachable with Maximum 63 and LargeChange 16 tops out at 63 - 16 + 1.
		/// </summary>
		private int MIDIInBUSShowY;

		private int MIDIOutBUSMouseY;

		private int MIDIOutBUSShowY;

		/// <summary>
		/// Device index shown in the top row of picMIDIOut. It is set only from the scroll bar.
		/// </summary>
		private int MIDIOutShowY;

		/// <summary>
		/// Pending UsePort flags, one per entry of outportinfo. The array stays null until
		/// InitSetting gets a device list.
		/// </summary>
		private bool[] MIDIOutEnable;

		/// <summary>
		/// Device list captured in InitSetting. UpdateSetting writes UsePort back into these same
		/// objects, not into a freshly fetched list.
		/// </summary>
		private NextMIDI_110.MIDIOutPort.MIDIOutPortInfo[] outportinfo;

		private int MIDIInShowY;

		private bool[] MIDIInEnable;

		private NextMIDI_110.MIDIInPort.MIDIInPortInfo[] inportinfo;

		/// <summary>
		/// Set by AdjustKeyboardPort from the input device and by the combo handler from the user's
		/// choice. UpdateSetting reads the combo selection instead of this field.
		/// </summary>
		private int KeyboardPortID;

		/// <summary>
		/// True only while UpdateSetting is running, including while DataChanged listeners run.
		/// </summary>
		private bool Updating;

		/// <summary>
		/// Wraps a plugin so the ListBox shows its ViewName through ToString. A null plugin shows
		/// as an empty line.
		/// </summary>
		private struct PluginInfo
		{
			/// <summary>
			/// Supplies ViewName, ShowRight, Comment and HPAddress for the information panel.
			/// </summary>
			public NextMIDI110.IPluginMaster Plugin;

			public override string ToString( )
			{
				if( Plugin == null )
				{
					return "";
				}
				return Plugin.ViewName;
			}
		};

		/// <summary>
		/// This must be called after the MIDIOutSlot, MIDIInSlot, InstMapListSlot,
		/// PluginManagerSlot and UndoManagerSlot properties are set. If any of them is null, the
		/// dialog stays unfilled. It copies the current program settings into local fields, which
		/// are only written back by UpdateSetting.
		/// </summary>
		public void InitSetting( )
		{
			// The guards run in order and leave at the first null slot, before any control or
			// field is changed.
			if( p_MIDIOutSlot == null )
			{
				return;
			}
			if( p_MIDIIn == null )
			{
				return;
			}
			if( p_InstMapList == null )
			{
				return;
			}
			if( p_PluginManager == null )
			{
				return;
			}
			if( p_UndoManager == null )
			{
				return;
			}

			//パラメータ初期化

			StepWait = frmStep.StepWait;

			// Setting Text raises txtStepWait_TextChanged, which parses the same number back into
			// StepWait.
			txtStepWait.Text = StepWait.ToString();

			UndoCount = p_UndoManager.UndoCount;

			txtUndoCount.Text = UndoCount.ToString();

			CombineMLSB = NextMIDIProgram.CombineMLSB;

			chkCombineMLSB.Checked = CombineMLSB;

			// Only non-null maps are listed. If DefaultInstMap matches none of their titles, the
			// combo box is left without a selection.
			for( int i = 0; i < p_InstMapList.MapCount; i++ )
			{
				// Entry i of the map list may be null. Such entries get no combo item, so item
				// positions need not equal map indexes.
				if( p_InstMapList.GetInstMapList()[i] != null )
				{
					cbbDefaultInstMap.Items.Add( p_InstMapList.GetInstMapList()[i].Title );
				}
			}

			DefaultInstMap = p_MIDIData.DefaultInstMap;


			// ComboBox matches SelectedItem with Equals, so only a title equal to DefaultInstMap
			// is selected, and a match raises cbbDefaultInstMap_SelectedIndexChanged.
			cbbDefaultInstMap.SelectedItem = DefaultInstMap;

			LCharacterExt = CommonParam.LCharacterExt;

			chkLCharacterExt.Checked = LCharacterExt;


			// picMIDIOut is drawn from this array. A null result leaves MIDIOutEnable null, so
			// clicks and painting on that list do nothing.
			outportinfo = p_MIDIOutSlot.GetDeviceInfo();

			if( outportinfo != null )
			{
				// One flag per reported output device, indexed the same way as outportinfo. Null
				// device entries stay false.
				MIDIOutEnable = new bool[outportinfo.Length];

				// The scroll range covers one row per device.
				vsbMIDIOut.Maximum = MIDIOutEnable.Length - 1;

				for( int i = 0; i < MIDIOutEnable.Length; i++ )
				{
					if( outportinfo[i] != null )
					{
						MIDIOutEnable[i] = outportinfo[i].UsePort;
					}
				}

				// The bus table is taken only when device info exists. Otherwise the 64-entry
				// array from the field initializer is kept.
				MIDIOutBUSPortID = p_MIDIOutSlot.BUSPortID;
			}
			inportinfo = p_MIDIIn.GetDeviceInfo();

			if( inportinfo != null )
			{
				MIDIInEnable = new bool[inportinfo.Length];

				vsbMIDIIn.Maximum = MIDIInEnable.Length - 1;

				for( int i = 0; i < MIDIInEnable.Length; i++ )
				{
					if( inportinfo[i] != null )
					{
						MIDIInEnable[i] = inportinfo[i].UsePort;
					}
				}

				MIDIInBUSPortID = p_MIDIIn.BUSPortID;
			}

			// Runs after the device lists are read. Selecting an item there raises
			// cbbKeyboardPort_SelectedIndexChanged, which copies its ID into KeyboardPortID.
			AdjustKeyboardPort();

			if( p_PluginManager.Plugin != null )
			{
				for( int i = 0; i < p_PluginManager.Plugin.Length; i++ )
				{
					// Null plugin slots are skipped, so list positions need not equal plugin array
					// indexes.
					if( p_PluginManager.Plugin[i] != null )
					{
						PluginInfo pi = new PluginInfo();
						pi.Plugin = p_PluginManager.Plugin[i];

						lstPlugin.Items.Add( pi );
					}
				}
			}

			// This must come after all the control assignments above. Setting Text, Checked and
			// SelectedItem fires the change handlers, which clear the flag. Resetting it last
			// keeps Apply disabled until the user actually edits something.
			SettingUpdated = true;
		}
		/// <summary>
		/// Rebuilds the keyboard-port list from the currently active input ports and selects the
		/// one whose ID equals the input device's KeyboardPortID. If none matches, nothing is
		/// selected.
		/// </summary>
		private void AdjustKeyboardPort( )
		{
			// Clearing first keeps repeated calls from appending duplicates, and it also drops any
			// selection.
			cbbKeyboardPort.Items.Clear();

			if( p_MIDIIn == null )
			{
				return;
			}
			// Starts from the device's current ID, not from a choice made in this dialog.
			KeyboardPortID = p_MIDIIn.KeyboardPortID;

			// Only active ports are offered here, while the device tabs list every reported
			// device.
			NextMIDI_110.MIDIInPort.MIDIInPortInfo[] info = p_MIDIIn.GetActivePortInfo();

			if( info == null )
			{
				return;
			}

			for( int i = 0; i < info.Length; i++ )
			{
				if( info[i] != null )
				{
					// The info object itself is added, so the combo shows its ToString text and
					// UpdateSetting can read ID from the selected item.
					cbbKeyboardPort.Items.Add( info[i] );
				}
			}

			// If several entries share the ID, the last one stays selected.
			for( int i = 0; i < info.Length; i++ )
			{
				if( ( info[i] != null ) && ( KeyboardPortID == info[i].ID ) )
				{
					cbbKeyboardPort.SelectedItem = info[i];
				}
			}
		}
		/// <summary>
		/// Writes the local fields back to the program-wide settings and the MIDI devices. If any
		/// device object or device list is missing, nothing is written.
		/// </summary>
		private void UpdateSetting( )
		{
			// Stops at the first missing object. outportinfo and inportinfo are null if
			// InitSetting never ran or a device list was missing.
			if( p_MIDIData == null )
			{
				return;
			}
			if( p_MIDIIn == null )
			{
				return;
			}
			if( p_MIDIOutSlot == null )
			{
				return;
			}
			if( outportinfo == null )
			{
				return;
			}
			if( inportinfo == null )
			{
				return;
			}
			// While Updating is set, cbbKeyboardPort_SelectedIndexChanged neither records the
			// selection nor marks the settings as changed.
			Updating = true;

			// Only the last StepWait that parsed reaches this point. Text that never parsed is not
			// written.
			frmStep.StepWait = StepWait;

			NextMIDIProgram.CombineMLSB = CombineMLSB;

			p_MIDIData.DefaultInstMap = DefaultInstMap;

			CommonParam.LCharacterExt = LCharacterExt;

			p_MIDIOutSlot.BUSPortID = MIDIOutBUSPortID;
			p_MIDIIn.BUSPortID = MIDIInBUSPortID;

			// MIDIOutEnable was sized from this same outportinfo array in InitSetting, so the
			// indexes line up.
			for( int i = 0; i < outportinfo.Length; i++ )
			{
				if( outportinfo[i] != null )
				{
					outportinfo[i].UsePort = MIDIOutEnable[i];
				}
			}

			for( int i = 0; i < inportinfo.Length; i++ )
			{
				if( inportinfo[i] != null )
				{
					inportinfo[i].UsePort = MIDIInEnable[i];
				}
			}

			try
			{
				// With no selection, the cast yields null and reading ID throws. The exception is
				// swallowed and the current keyboard port is left as it was.
				p_MIDIIn.KeyboardPortID = ( (NextMIDI_110.MIDIInPort.MIDIInPortInfo)cbbKeyboardPort.SelectedItem ).ID;
			}
			catch
			{
			}

			// Settings are marked as applied before listeners hear about the change through
			// DataChanged.
			SettingUpdated = true;

			OnDataChanged();

			// Cleared only after DataChanged listeners return, so a keyboard-port selection they
			// cause is still ignored by the combo handler.
			Updating = false;
		}

		private void txtStepWait_TextChanged( object sender, System.EventArgs e )
		{
			try
			{
				// Non-numeric or out-of-range text throws. The catch keeps the last valid StepWait
				// and leaves Apply's state unchanged. The unit is milliseconds, per the label
				// beside the box.
				StepWait = Convert.ToInt32( txtStepWait.Text );

				// Any value that parses enables Apply, even one equal to the applied value.
				SettingUpdated = false;
			}
			catch
			{
			}
		}

		private void chkCombineMLSB_CheckedChanged( object sender, System.EventArgs e )
		{
			CombineMLSB = chkCombineMLSB.Checked;

			SettingUpdated = false;
		}

		private void cbbDefaultInstMap_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// Stores the title text itself, which InitSetting later matches against the map
			// titles.
			DefaultInstMap = cbbDefaultInstMap.SelectedItem.ToString();

			SettingUpdated = false;
		}

		private void chkLCharacterExt_CheckedChanged( object sender, System.EventArgs e )
		{
			LCharacterExt = chkLCharacterExt.Checked;

			SettingUpdated = false;
		}

		private void picMIDIInBUS_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if( MIDIInBUSPortID == null )
			{
				return;
			}
			// The row comes from MIDIInBUSMouseY, the row last recorded by MouseMove, not from
			// this event's e.Y. The scroll offset is added to get the bus index. For example, the
			// pointer at y = 40 gives row 2, and with the scroll bar at 10 that selects index 12,
			// shown as "BUS 13".
			int NowY = MIDIInBUSMouseY + MIDIInBUSShowY;

			if( NowY < 0 )
			{
				return;
			}
			if( NowY >= MIDIInBUSPortID.Length )
			{
				return;
			}

			// Uses the active input ports at click time, the same list picMIDIInBUS_Paint uses for
			// names.
			NextMIDI_110.MIDIInPort.MIDIInPortInfo[] info = p_MIDIIn.GetActivePortInfo();

			if( info == null )
			{
				return;
			}

			bool find = false;
			// Each click moves this bus to the next active port in GetActivePortInfo order. After
			// the last port it wraps to 0, and a bus whose ID matches no active port jumps to the
			// first one. With active IDs {3, 5, 7}, the sequence is 3 → 5 → 7 → 0 → 3.
			for( int i = 0; i < info.Length; i++ )
			{
				if( MIDIInBUSPortID[NowY] == info[i].ID )
				{
					if( i == info.Length - 1 )
					{
						MIDIInBUSPortID[NowY] = 0;
					}
					else
					{
						MIDIInBUSPortID[NowY] = info[i + 1].ID;
					}

					find = true;

					break;
				}
			}
			// If no active ports are reported, the bus keeps its current ID.
			if( ( ! find ) && ( info.Length >= 1 ) )
			{
				MIDIInBUSPortID[NowY] = info[0].ID;
			}

			picMIDIInBUS.Refresh();

			SettingUpdated = false;
		}

		private void picMIDIInBUS_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// Rows are 16 pixels tall, so integer division gives the visible row under the
			// pointer. 256 / 16 = 16 visible rows, which matches the scroll bar's LargeChange of
			// 16.
			MIDIInBUSMouseY = ( e.Y / 16 );

			// Repainting on every move keeps the hover band under the pointer.
			picMIDIInBUS.Refresh();
		}

		private void picMIDIInBUS_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
			if( p_MIDIIn == null )
			{
				return;
			}
			// The hover band uses the unscrolled row, because MouseY is a visible row, not a bus
			// index.
			e.Graphics.FillRectangle( new SolidBrush( Color.FromArgb( 128, 192, 255 ) ), 0, ( MIDIInBUSMouseY * 16 ), picMIDIInBUS.Width, 16 );

			// Fetched on every paint so the names follow the current active port list.
			NextMIDI_110.MIDIInPort.MIDIInPortInfo[] info = p_MIDIIn.GetActivePortInfo();

			for( int i = 0; i < MIDIInBUSPortID.Length; i++ )
			{
				// Y = 1 + (i - scroll offset) * 16. Buses above the scroll position get negative Y
				// and fall outside the picture box, so every bus can be drawn on each paint.
				e.Graphics.DrawString( "BUS " + ( i + 1 ).ToString(), Font, Brushes.Blue, 2, ( 1 + ( i - MIDIInBUSShowY ) * 16 ) );

				if( info != null )
				{
					for( int j = 0; j < info.Length; j++ )
					{
						// A bus whose ID matches no active port shows only its BUS label. If two
						// ports share an ID, both names are drawn at the same place.
						if( MIDIInBUSPortID[i] == info[j].ID )
						{
							e.Graphics.DrawString( info[j].Name, Font, Brushes.Blue, 202, ( 1 + ( i - MIDIInBUSShowY ) * 16 ) );
						}
					}
				}
			}
		}

		private void vsbMIDIInBUS_Scroll( object sender, System.Windows.Forms.ScrollEventArgs e )
		{
			// NewValue is the value the scroll bar is moving to, so the offset is stored before
			// the repaint reads it.
			MIDIInBUSShowY = e.NewValue;

			picMIDIInBUS.Refresh();
		}

		private void picMIDIOutBUS_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if( MIDIOutBUSPortID == null )
			{
				return;
			}
			// Same mapping as the input bus list: the hovered row plus the scroll offset gives the
			// bus index.
			int NowY = MIDIOutBUSMouseY + MIDIOutBUSShowY;

			if( NowY < 0 )
			{
				return;
			}
			if( NowY >= MIDIOutBUSPortID.Length )
			{
				return;
			}

			// Uses the active output ports, the same list picMIDIOutBUS_Paint draws names from.
			NextMIDI_110.MIDIOutPort.MIDIOutPortInfo[] info = p_MIDIOutSlot.GetActivePortInfo();

			if( info == null )
			{
				return;
			}

			// Same cycle as the input buses: next active port, 0 after the last one, first port if
			// the ID is not found.
			bool find = false;
			for( int i = 0; i < info.Length; i++ )
			{
				if( MIDIOutBUSPortID[NowY] == info[i].ID )
				{
					if( i == info.Length - 1 )
					{
						MIDIOutBUSPortID[NowY] = 0;
					}
					else
					{
						MIDIOutBUSPortID[NowY] = info[i + 1].ID;
					}

					find = true;

					break;
				}
			}
			if( ( ! find ) && ( info.Length >= 1 ) )
			{
				MIDIOutBUSPortID[NowY] = info[0].ID;
			}

			picMIDIOutBUS.Refresh();
			SettingUpdated = false;
		}

		private void picMIDIOutBUS_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// Stored for the next MouseDown and Paint. Integer division gives, for example, y = 70
			// → row 4.
			MIDIOutBUSMouseY = ( e.Y / 16 );

			picMIDIOutBUS.Refresh();
		}

		private void picMIDIOutBUS_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
			if( p_MIDIOutSlot == null )
			{
				return;
			}
			// The hover band is drawn before the text so the names sit on top of it.
			e.Graphics.FillRectangle( new SolidBrush( Color.FromArgb( 128, 192, 255 ) ), 0, ( MIDIOutBUSMouseY * 16 ), picMIDIOutBUS.Width, 16 );

			NextMIDI_110.MIDIOutPort.MIDIOutPortInfo[] info = p_MIDIOutSlot.GetActivePortInfo();

			for( int i = 0; i < MIDIOutBUSPortID.Length; i++ )
			{
				e.Graphics.DrawString( "BUS " + ( i + 1 ).ToString(), Font, Brushes.Blue, 2, ( 1 + ( i - MIDIOutBUSShowY ) * 16 ) );

				if( info != null )
				{
					for( int j = 0; j < info.Length; j++ )
					{
						if( MIDIOutBUSPortID[i] == info[j].ID )
						{
							e.Graphics.DrawString( info[j].Name, Font, Brushes.Blue, 202, ( 1 + ( i - MIDIOutBUSShowY ) * 16 ) );
						}
					}
				}
			}
		}

		private void vsbMIDIOutBUS_Scroll( object sender, System.Windows.Forms.ScrollEventArgs e )
		{
			MIDIOutBUSShowY = e.NewValue;

			picMIDIOutBUS.Refresh();
		}

		private void picMIDIIn_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if( MIDIInEnable == null )
			{
				return;
			}
			// Here the row is taken directly from e.Y, unlike the bus lists. 208 / 16 = 13 visible
			// rows, which matches the scroll bar's LargeChange of 13.
			int NowY = ( e.Y / 16 ) + MIDIInShowY;

			// Rows past the last device do nothing. For example, with the scroll bar at 10, a
			// click at y = 50 gives row 3 and toggles index 13.
			if( NowY < 0 )
			{
				return;
			}
			if( NowY >= MIDIInEnable.Length )
			{
				return;
			}

			// Only the local copy is toggled. outportinfo/inportinfo UsePort changes only when
			// UpdateSetting runs.
			MIDIInEnable[NowY] = !MIDIInEnable[NowY];

			picMIDIIn.Refresh();

			SettingUpdated = false;
		}

		private void picMIDIIn_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
			if( inportinfo == null )
			{
				return;
			}
			for( int i = 0; i < inportinfo.Length; i++ )
			{
				if( inportinfo[i] != null )
				{
					// Enabled ports get a highlighted band behind their name. Null entries are
					// skipped and leave a blank row, so row indexes stay equal to device indexes.
					if( ( MIDIInEnable != null ) && MIDIInEnable[i] )
					{
						// The band's top is at (i - offset) * 16 and the text sits 1 pixel lower,
						// as in the bus lists.
						e.Graphics.FillRectangle( new SolidBrush( Color.FromArgb( 128, 192, 255 ) ), 0, ( ( i - MIDIInShowY ) * 16 ), picMIDIIn.Width, 16 );
					}

					// A click on a blank row still flips its flag, but UpdateSetting skips null
					// entries, so that flag has no effect.
					e.Graphics.DrawString( inportinfo[i].Name, Font, Brushes.Blue, 2, ( 1 + ( i - MIDIInShowY ) * 16 ) );
				}
			}
		}

		private void vsbMIDIIn_Scroll( object sender, System.Windows.Forms.ScrollEventArgs e )
		{
			MIDIInShowY = e.NewValue;

			picMIDIIn.Refresh();
		}

		private void picMIDIOut_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if( MIDIOutEnable == null )
			{
				return;
			}
			// Same row math as picMIDIIn_MouseDown: 16-pixel rows plus the scroll offset.
			int NowY = ( e.Y / 16 ) + MIDIOutShowY;

			if( NowY < 0 )
			{
				return;
			}
			if( NowY >= MIDIOutEnable.Length )
			{
				return;
			}

			MIDIOutEnable[NowY] = !MIDIOutEnable[NowY];

			picMIDIOut.Refresh();

			SettingUpdated = false;
		}

		private void picMIDIOut_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
			if( outportinfo == null )
			{
				return;
			}
			for( int i = 0; i < outportinfo.Length; i++ )
			{
				if( outportinfo[i] != null )
				{
					if( ( MIDIOutEnable != null ) && MIDIOutEnable[i] )
					{
						e.Graphics.FillRectangle( new SolidBrush( Color.FromArgb( 128, 192, 255 ) ), 0, ( ( i - MIDIOutShowY ) * 16 ), picMIDIOut.Width, 16 );
					}

					e.Graphics.DrawString( outportinfo[i].Name, Font, Brushes.Blue, 2, ( 1 + ( i - MIDIOutShowY ) * 16 ) );
				}
			}
		}

		private void vsbMIDIOut_Scroll( object sender, System.Windows.Forms.ScrollEventArgs e )
		{
			MIDIOutShowY = e.NewValue;

			picMIDIOut.Refresh();
		}

		private void cbbKeyboardPort_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			if( p_MIDIIn == null )
			{
				return;
			}
			try
			{
				if( !Updating )
				{
					// A null SelectedItem throws here and is ignored, so KeyboardPortID stays as
					// it was.
					KeyboardPortID = ( (NextMIDI_110.MIDIInPort.MIDIInPortInfo)cbbKeyboardPort.SelectedItem ).ID;

					SettingUpdated = false;
				}
			}
			catch
			{
			}
		}

		private void lstPlugin_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			try
			{
				// Failures while reading the plugin fields, such as no selection, are ignored and
				// leave the previous text in the labels.
				lblPluginName.Text = ( (PluginInfo)lstPlugin.SelectedItem ).ToString();
				string right = ( (PluginInfo)lstPlugin.SelectedItem ).Plugin.ShowRight;
				lblPluginRight.Text = right;
				lblPluginComment.Text = ( (PluginInfo)lstPlugin.SelectedItem ).Plugin.Comment;
				// The address becomes the link's text, but llbPluginHP_LinkClicked reads HPAddress
				// again from the selected plugin, not from this label.
				llbPluginHP.Text = ( (PluginInfo)lstPlugin.SelectedItem ).Plugin.HPAddress;
			}
			catch
			{
			}
		}

		private void llbPluginHP_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				// Opens HPAddress with the shell. Any failure, including no selection or an empty
				// address, is ignored.
				System.Diagnostics.Process.Start( ( (PluginInfo)lstPlugin.SelectedItem ).Plugin.HPAddress );
			}
			catch
			{
			}
		}
		/// <summary>
		/// OK applies the settings, then closes. Cancel only closes, so unapplied edits in the
		/// local fields are dropped.
		/// </summary>
		private void btnCloseOption_Click( object sender, System.EventArgs e )
		{
			// UpdateSetting returns without writing if a device object is missing, and the dialog
			// still closes.
			UpdateSetting();

			Close();
		}

		private void btnCancel_Click( object sender, System.EventArgs e )
		{
			Close();
		}

		private void btnUpdate_Click( object sender, System.EventArgs e )
		{
			// Leaves the dialog open. UpdateSetting sets SettingUpdated to true, which disables
			// this button again.
			UpdateSetting();
		}
		/// <summary>
		/// The output device supplies the device info, the active-port list and the bus table for
		/// the device and bus tabs.
		/// </summary>
		public MIDIOutPort.MIDIOut MIDIOutSlot
		{
			get
			{
				return p_MIDIOutSlot;
			}
			set
			{
				p_MIDIOutSlot = value;
			}
		}
		/// <summary>
		/// The input device also supplies KeyboardPortID and the active ports for the keyboard
		/// combo.
		/// </summary>
		public NextMIDI_110.MIDIInPort.MIDIIn MIDIInSlot
		{
			get
			{
				return p_MIDIIn;
			}
			set
			{
				p_MIDIIn = value;
			}
		}
		public NextMIDI_110.Instrument.InstMapList InstMapListSlot
		{
			get
			{
				return p_InstMapList;
			}
			set
			{
				p_InstMapList = value;
			}
		}
		/// <summary>
		/// Only DefaultInstMap is read from and written to this object.
		/// </summary>
		public MIDIData MIDIDataSlot
		{
			get
			{
				return p_MIDIData;
			}
			set
			{
				p_MIDIData = value;
			}
		}
		/// <summary>
		/// Read only in InitSetting, for UndoCount.
		/// </summary>
		public UndoManager UndoManagerSlot
		{
			get
			{
				return p_UndoManager;
			}
			set
			{
				p_UndoManager = value;
			}
		}
		/// <summary>
		/// Its Plugin array fills lstPlugin in InitSetting.
		/// </summary>
		public PluginManager PluginManagerSlot
		{
			get
			{
				return p_PluginManager;
			}
			set
			{
				p_PluginManager = value;
			}
		}
		/// <summary>
		/// Apply is enabled exactly while there are edits that have not been applied.
		/// </summary>
		private bool SettingUpdated
		{
			get
			{
				return p_SettingUpdated;
			}
			set
			{
				// Every edit handler sets this to false, and InitSetting and UpdateSetting set it
				// to true.
				p_SettingUpdated = value;
				if( p_SettingUpdated )
				{
					btnUpdate.Enabled = false;
				}
				else
				{
					btnUpdate.Enabled = true;
				}
			}
		}
	}
}
