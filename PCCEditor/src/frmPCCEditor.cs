using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace PCCEditor
{
	/// <summary>
	/// The form owns every piece of editor state. The control fields below only display it, while
	/// the value fields declared after Main are what the curve math, saving and loading read.
	/// </summary>
	public class frmPCCEditor : Form
	{
		/// <summary>
		/// Clickable picture of the node network. Its mouse handler turns a click position into the
		/// node name stored in CurveMonitor.
		/// </summary>
		private System.Windows.Forms.PictureBox picDiagram;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// The Source, BIAS and Output preview panels are drawn by their own Paint handlers from
		/// the arrays that ViewRefresh fills. They are not drawn from the text boxes, so a value
		/// that failed to parse never reaches them.
		/// </summary>
		private System.Windows.Forms.PictureBox picSource;
		private System.Windows.Forms.PictureBox picBias;
		private System.Windows.Forms.PictureBox picOutput;
		private System.Windows.Forms.GroupBox grpDiagram;
		private System.Windows.Forms.GroupBox grpOutput;
		private System.Windows.Forms.Label lblASource;
		private System.Windows.Forms.Label lblBSource;
		private System.Windows.Forms.Label lblCSource;
		private System.Windows.Forms.Label lblDSource;
		private System.Windows.Forms.GroupBox grpSource;
		private System.Windows.Forms.GroupBox grpBias;
		private System.Windows.Forms.Label lblCLimitLower;
		private System.Windows.Forms.Label lblCLimitUpper;
		private System.Windows.Forms.Label lblCAdjuster;
		private System.Windows.Forms.Label lblCShift;
		private System.Windows.Forms.Label lblCAmpLevel;
		private System.Windows.Forms.Label lblALimitLower;
		private System.Windows.Forms.Label lblALimitUpper;
		private System.Windows.Forms.Label lblAAdjusterParam;
		private System.Windows.Forms.Label lblAAdjuster;
		private System.Windows.Forms.Label lblAShift;
		private System.Windows.Forms.Label lblAAmpLevel;
		private System.Windows.Forms.Label lblASourceParam;
		private System.Windows.Forms.Label lblBAmpLevel;
		private System.Windows.Forms.Label lblCAdjusterParam;
		private System.Windows.Forms.Label lblCSourceParam;
		private System.Windows.Forms.Label lblBLimitLower;
		private System.Windows.Forms.Label lblBLimitUpper;
		private System.Windows.Forms.Label lblBAdjusterParam;
		private System.Windows.Forms.Label lblBAdjuster;
		private System.Windows.Forms.Label lblBShift;
		private System.Windows.Forms.Label lblBSourceParam;
		private System.Windows.Forms.GroupBox grpEParam;
		private System.Windows.Forms.GroupBox grpAParam;
		private System.Windows.Forms.GroupBox grpBParam;
		private System.Windows.Forms.GroupBox grpCParam;
		private System.Windows.Forms.GroupBox grpDParam;
		private System.Windows.Forms.GroupBox grpLFOParam;
		private System.Windows.Forms.GroupBox grpFMParam;
		private System.Windows.Forms.GroupBox grpFParam;
		private System.Windows.Forms.GroupBox grpGParam;
		private System.Windows.Forms.GroupBox grpHParam;
		private System.Windows.Forms.GroupBox grpIParam;
		private System.Windows.Forms.GroupBox grpAdjusterParam;
		private System.Windows.Forms.Label lblEAdd;
		private System.Windows.Forms.Label lblEAmp;
		private System.Windows.Forms.Label lblFAdd;
		private System.Windows.Forms.Label lblFAmp;
		private System.Windows.Forms.Label lblEAddBypass;
		private System.Windows.Forms.Label lblEAddThrough;
		private System.Windows.Forms.Label lblEAmpBypass;
		private System.Windows.Forms.Label lblEAmpThrough;
		private System.Windows.Forms.Label lblDLimitLower;
		private System.Windows.Forms.Label lblDLimitUpper;
		private System.Windows.Forms.Label lblDAdjuster;
		private System.Windows.Forms.Label lblDShift;
		private System.Windows.Forms.Label lblDAmpLevel;
		private System.Windows.Forms.Label lblFMBypass;
		private System.Windows.Forms.Label lblFMThrough;
		private System.Windows.Forms.Label lblFAddBypass;
		private System.Windows.Forms.Label lblFAddThrough;
		private System.Windows.Forms.Label lblFAmpBypass;
		private System.Windows.Forms.Label lblFAmpThrough;
		private System.Windows.Forms.Label lblGAddBypass;
		private System.Windows.Forms.Label lblGAddThrough;
		private System.Windows.Forms.Label lblGAdd;
		private System.Windows.Forms.Label lblGAmpBypass;
		private System.Windows.Forms.Label lblGAmpThrough;
		private System.Windows.Forms.Label lblGAmp;
		private System.Windows.Forms.Label lblHAddBypass;
		private System.Windows.Forms.Label lblHAddThrough;
		private System.Windows.Forms.Label lblHAdd;
		private System.Windows.Forms.Label lblHAmpBypass;
		private System.Windows.Forms.Label lblHAmpThrough;
		private System.Windows.Forms.Label lblHAmp;
		private System.Windows.Forms.Label lblIAddBypass;
		private System.Windows.Forms.Label lblIAddThrough;
		private System.Windows.Forms.Label lblIAdd;
		private System.Windows.Forms.Label lblIAmpBypass;
		private System.Windows.Forms.Label lblIAmpThrough;
		private System.Windows.Forms.Label lblIAmp;
		private System.Windows.Forms.Label lblLFOSineEnd;
		private System.Windows.Forms.Label lblLFOSineStart;
		/// <summary>
		/// Each numeric text box feeds one double field through its TextChanged handler, which
		/// parses and clamps the text. The field, not the box text, is what the math and the saved
		/// file use.
		/// </summary>
		private System.Windows.Forms.TextBox txtAAmpLevel;
		private System.Windows.Forms.TextBox txtAULimit;
		private System.Windows.Forms.TextBox txtAShift;
		private System.Windows.Forms.TextBox txtALLimit;
		private System.Windows.Forms.TextBox txtBLLimit;
		private System.Windows.Forms.TextBox txtBULimit;
		private System.Windows.Forms.TextBox txtBShift;
		private System.Windows.Forms.TextBox txtBAmpLevel;
		private System.Windows.Forms.TextBox txtCLLimit;
		private System.Windows.Forms.TextBox txtCULimit;
		private System.Windows.Forms.TextBox txtCShift;
		private System.Windows.Forms.TextBox txtCAmpLevel;
		private System.Windows.Forms.TextBox txtDLLimit;
		private System.Windows.Forms.TextBox txtDULimit;
		private System.Windows.Forms.TextBox txtDShift;
		private System.Windows.Forms.TextBox txtDAmpLevel;
		private System.Windows.Forms.TextBox txtLFOSineEnd;
		private System.Windows.Forms.TextBox txtLFOSineStart;
		private System.Windows.Forms.Label lblDSourceParam;
		private System.Windows.Forms.Label lblViewTime;
		private System.Windows.Forms.Label lblViewLimit;
		private System.Windows.Forms.GroupBox grpView;
		/// <summary>
		/// The time labels and text boxes start hidden and sit at the same spots as the limit
		/// controls. The View labels swap which of the two sets is visible.
		/// </summary>
		private System.Windows.Forms.Label lblATimeStart;
		private System.Windows.Forms.Label lblATimeEnd;
		private System.Windows.Forms.Label lblBTimeEnd;
		private System.Windows.Forms.Label lblBTimeStart;
		private System.Windows.Forms.Label lblCTimeEnd;
		private System.Windows.Forms.Label lblCTimeStart;
		private System.Windows.Forms.Label lblDTimeEnd;
		private System.Windows.Forms.Label lblDTimeStart;
		private System.Windows.Forms.TextBox txtATimeStart;
		private System.Windows.Forms.TextBox txtATimeEnd;
		private System.Windows.Forms.TextBox txtBTimeEnd;
		private System.Windows.Forms.TextBox txtBTimeStart;
		private System.Windows.Forms.TextBox txtCTimeEnd;
		private System.Windows.Forms.TextBox txtCTimeStart;
		private System.Windows.Forms.TextBox txtDTimeEnd;
		private System.Windows.Forms.TextBox txtDTimeStart;
		private System.Windows.Forms.Label lblCBias;
		private System.Windows.Forms.Label lblDBias;
		/// <summary>
		/// Fixed limits of the final adjuster. Each is used only while its matching BIAS switch is
		/// off.
		/// </summary>
		private System.Windows.Forms.TextBox txtAdjLLimit;
		private System.Windows.Forms.TextBox txtAdjULimit;
		private System.Windows.Forms.Label lblRight1;
		private System.Windows.Forms.Label lblRight2;
		private System.Windows.Forms.Label lblDAdjusterParam;
		/// <summary>
		/// These labels act as the New, Save and Load buttons through their Click handlers.
		/// </summary>
		private System.Windows.Forms.Label lblLoad;
		private System.Windows.Forms.Label lblSave;
		private System.Windows.Forms.Label lblNew;
		private System.Windows.Forms.Label lblAdjusterType;
		private System.Windows.Forms.Label lblAdjuster;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Container for non-control components. Nothing here assigns it, so it stays null and
		/// Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls, fills PCCMath's source list from disk and computes the first set of
		/// curves.
		/// </summary>
		public frmPCCEditor()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// PCCSetting is called before any .pcc file is loaded, and every file in data\pcc is
			// loaded before the first ViewRefresh reads the source list.
			PCCMath.PCCSetting();
			// The folder is resolved from the executable's location, not from the working
			// directory. If it is missing, GetFiles throws DirectoryNotFoundException and the form
			// is not created.
			DirectoryInfo dir = new DirectoryInfo(Application.StartupPath + "\\data\\pcc");
			foreach(FileInfo fiPCC in dir.GetFiles("*.pcc"))
			{
				// Files load in the order GetFiles returns them, and that order is not guaranteed
				// to be sorted.
				PCCMath.LoadPCC(fiPCC.FullName);
			}
			ViewRefresh();
			// ViewRefresh always sets Edited, so it is cleared here so that a fresh start does not
			// prompt to save.
			Edited = false;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only for an explicit Dispose call, so managed components are
			// released only then. base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPCCEditor));
			this.grpDiagram = new System.Windows.Forms.GroupBox();
			this.picDiagram = new System.Windows.Forms.PictureBox();
			this.grpEParam = new System.Windows.Forms.GroupBox();
			this.lblEAddBypass = new System.Windows.Forms.Label();
			this.lblEAddThrough = new System.Windows.Forms.Label();
			this.lblEAdd = new System.Windows.Forms.Label();
			this.lblEAmpBypass = new System.Windows.Forms.Label();
			this.lblEAmpThrough = new System.Windows.Forms.Label();
			this.lblEAmp = new System.Windows.Forms.Label();
			this.grpOutput = new System.Windows.Forms.GroupBox();
			this.picOutput = new System.Windows.Forms.PictureBox();
			this.grpAParam = new System.Windows.Forms.GroupBox();
			this.txtATimeEnd = new System.Windows.Forms.TextBox();
			this.txtATimeStart = new System.Windows.Forms.TextBox();
			this.lblATimeEnd = new System.Windows.Forms.Label();
			this.lblATimeStart = new System.Windows.Forms.Label();
			this.txtALLimit = new System.Windows.Forms.TextBox();
			this.txtAULimit = new System.Windows.Forms.TextBox();
			this.lblALimitLower = new System.Windows.Forms.Label();
			this.lblALimitUpper = new System.Windows.Forms.Label();
			this.lblAAdjusterParam = new System.Windows.Forms.Label();
			this.lblAAdjuster = new System.Windows.Forms.Label();
			this.txtAShift = new System.Windows.Forms.TextBox();
			this.lblAShift = new System.Windows.Forms.Label();
			this.txtAAmpLevel = new System.Windows.Forms.TextBox();
			this.lblAAmpLevel = new System.Windows.Forms.Label();
			this.lblASourceParam = new System.Windows.Forms.Label();
			this.lblASource = new System.Windows.Forms.Label();
			this.grpBParam = new System.Windows.Forms.GroupBox();
			this.txtBTimeEnd = new System.Windows.Forms.TextBox();
			this.txtBTimeStart = new System.Windows.Forms.TextBox();
			this.lblBTimeEnd = new System.Windows.Forms.Label();
			this.lblBTimeStart = new System.Windows.Forms.Label();
			this.txtBLLimit = new System.Windows.Forms.TextBox();
			this.txtBULimit = new System.Windows.Forms.TextBox();
			this.lblBLimitLower = new System.Windows.Forms.Label();
			this.lblBLimitUpper = new System.Windows.Forms.Label();
			this.lblBAdjusterParam = new System.Windows.Forms.Label();
			this.lblBAdjuster = new System.Windows.Forms.Label();
			this.txtBShift = new System.Windows.Forms.TextBox();
			this.lblBShift = new System.Windows.Forms.Label();
			this.txtBAmpLevel = new System.Windows.Forms.TextBox();
			this.lblBAmpLevel = new System.Windows.Forms.Label();
			this.lblBSourceParam = new System.Windows.Forms.Label();
			this.lblBSource = new System.Windows.Forms.Label();
			this.grpCParam = new System.Windows.Forms.GroupBox();
			this.txtCTimeEnd = new System.Windows.Forms.TextBox();
			this.txtCTimeStart = new System.Windows.Forms.TextBox();
			this.lblCTimeEnd = new System.Windows.Forms.Label();
			this.lblCTimeStart = new System.Windows.Forms.Label();
			this.txtCLLimit = new System.Windows.Forms.TextBox();
			this.txtCULimit = new System.Windows.Forms.TextBox();
			this.lblCLimitLower = new System.Windows.Forms.Label();
			this.lblCLimitUpper = new System.Windows.Forms.Label();
			this.lblCAdjusterParam = new System.Windows.Forms.Label();
			this.lblCAdjuster = new System.Windows.Forms.Label();
			this.txtCShift = new System.Windows.Forms.TextBox();
			this.lblCShift = new System.Windows.Forms.Label();
			this.txtCAmpLevel = new System.Windows.Forms.TextBox();
			this.lblCAmpLevel = new System.Windows.Forms.Label();
			this.lblCSourceParam = new System.Windows.Forms.Label();
			this.lblCSource = new System.Windows.Forms.Label();
			this.grpDParam = new System.Windows.Forms.GroupBox();
			this.txtDTimeEnd = new System.Windows.Forms.TextBox();
			this.txtDTimeStart = new System.Windows.Forms.TextBox();
			this.lblDTimeEnd = new System.Windows.Forms.Label();
			this.lblDTimeStart = new System.Windows.Forms.Label();
			this.txtDLLimit = new System.Windows.Forms.TextBox();
			this.txtDULimit = new System.Windows.Forms.TextBox();
			this.lblDLimitLower = new System.Windows.Forms.Label();
			this.lblDLimitUpper = new System.Windows.Forms.Label();
			this.lblDAdjusterParam = new System.Windows.Forms.Label();
			this.lblDAdjuster = new System.Windows.Forms.Label();
			this.txtDShift = new System.Windows.Forms.TextBox();
			this.lblDShift = new System.Windows.Forms.Label();
			this.txtDAmpLevel = new System.Windows.Forms.TextBox();
			this.lblDAmpLevel = new System.Windows.Forms.Label();
			this.lblDSourceParam = new System.Windows.Forms.Label();
			this.lblDSource = new System.Windows.Forms.Label();
			this.grpLFOParam = new System.Windows.Forms.GroupBox();
			this.txtLFOSineEnd = new System.Windows.Forms.TextBox();
			this.lblLFOSineEnd = new System.Windows.Forms.Label();
			this.txtLFOSineStart = new System.Windows.Forms.TextBox();
			this.lblLFOSineStart = new System.Windows.Forms.Label();
			this.grpFMParam = new System.Windows.Forms.GroupBox();
			this.lblFMBypass = new System.Windows.Forms.Label();
			this.lblFMThrough = new System.Windows.Forms.Label();
			this.grpAdjusterParam = new System.Windows.Forms.GroupBox();
			this.lblAdjusterType = new System.Windows.Forms.Label();
			this.lblAdjuster = new System.Windows.Forms.Label();
			this.lblCBias = new System.Windows.Forms.Label();
			this.txtAdjLLimit = new System.Windows.Forms.TextBox();
			this.lblDBias = new System.Windows.Forms.Label();
			this.txtAdjULimit = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.grpSource = new System.Windows.Forms.GroupBox();
			this.picSource = new System.Windows.Forms.PictureBox();
			this.grpBias = new System.Windows.Forms.GroupBox();
			this.picBias = new System.Windows.Forms.PictureBox();
			this.grpFParam = new System.Windows.Forms.GroupBox();
			this.lblFAddBypass = new System.Windows.Forms.Label();
			this.lblFAddThrough = new System.Windows.Forms.Label();
			this.lblFAdd = new System.Windows.Forms.Label();
			this.lblFAmpBypass = new System.Windows.Forms.Label();
			this.lblFAmpThrough = new System.Windows.Forms.Label();
			this.lblFAmp = new System.Windows.Forms.Label();
			this.grpGParam = new System.Windows.Forms.GroupBox();
			this.lblGAddBypass = new System.Windows.Forms.Label();
			this.lblGAddThrough = new System.Windows.Forms.Label();
			this.lblGAdd = new System.Windows.Forms.Label();
			this.lblGAmpBypass = new System.Windows.Forms.Label();
			this.lblGAmpThrough = new System.Windows.Forms.Label();
			this.lblGAmp = new System.Windows.Forms.Label();
			this.grpHParam = new System.Windows.Forms.GroupBox();
			this.lblHAddBypass = new System.Windows.Forms.Label();
			this.lblHAddThrough = new System.Windows.Forms.Label();
			this.lblHAdd = new System.Windows.Forms.Label();
			this.lblHAmpBypass = new System.Windows.Forms.Label();
			this.lblHAmpThrough = new System.Windows.Forms.Label();
			this.lblHAmp = new System.Windows.Forms.Label();
			this.grpIParam = new System.Windows.Forms.GroupBox();
			this.lblIAddBypass = new System.Windows.Forms.Label();
			this.lblIAddThrough = new System.Windows.Forms.Label();
			this.lblIAdd = new System.Windows.Forms.Label();
			this.lblIAmpBypass = new System.Windows.Forms.Label();
			this.lblIAmpThrough = new System.Windows.Forms.Label();
			this.lblIAmp = new System.Windows.Forms.Label();
			this.lblLoad = new System.Windows.Forms.Label();
			this.lblSave = new System.Windows.Forms.Label();
			this.lblRight1 = new System.Windows.Forms.Label();
			this.lblRight2 = new System.Windows.Forms.Label();
			this.lblNew = new System.Windows.Forms.Label();
			this.grpView = new System.Windows.Forms.GroupBox();
			this.lblViewTime = new System.Windows.Forms.Label();
			this.lblViewLimit = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.grpDiagram.SuspendLayout();
			this.grpEParam.SuspendLayout();
			this.grpOutput.SuspendLayout();
			this.grpAParam.SuspendLayout();
			this.grpBParam.SuspendLayout();
			this.grpCParam.SuspendLayout();
			this.grpDParam.SuspendLayout();
			this.grpLFOParam.SuspendLayout();
			this.grpFMParam.SuspendLayout();
			this.grpAdjusterParam.SuspendLayout();
			this.grpSource.SuspendLayout();
			this.grpBias.SuspendLayout();
			this.grpFParam.SuspendLayout();
			this.grpGParam.SuspendLayout();
			this.grpHParam.SuspendLayout();
			this.grpIParam.SuspendLayout();
			this.grpView.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpDiagram
			// 
			this.grpDiagram.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.picDiagram});
			this.grpDiagram.ForeColor = System.Drawing.Color.Blue;
			this.grpDiagram.Location = new System.Drawing.Point(8, 0);
			this.grpDiagram.Name = "grpDiagram";
			this.grpDiagram.Size = new System.Drawing.Size(312, 160);
			this.grpDiagram.TabIndex = 0;
			this.grpDiagram.TabStop = false;
			this.grpDiagram.Text = "PCC Diagram";
			// 
			// picDiagram
			// 
			this.picDiagram.BackColor = System.Drawing.Color.Black;
			this.picDiagram.Location = new System.Drawing.Point(8, 16);
			this.picDiagram.Name = "picDiagram";
			this.picDiagram.Size = new System.Drawing.Size(296, 136);
			this.picDiagram.TabIndex = 0;
			this.picDiagram.TabStop = false;
			this.picDiagram.Paint += new System.Windows.Forms.PaintEventHandler(this.picDiagram_Paint);
			this.picDiagram.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picDiagram_MouseDown);
			// 
			// grpEParam
			// 
			this.grpEParam.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblEAddBypass,
																					this.lblEAddThrough,
																					this.lblEAdd,
																					this.lblEAmpBypass,
																					this.lblEAmpThrough,
																					this.lblEAmp});
			this.grpEParam.ForeColor = System.Drawing.Color.Blue;
			this.grpEParam.Location = new System.Drawing.Point(168, 336);
			this.grpEParam.Name = "grpEParam";
			this.grpEParam.Size = new System.Drawing.Size(112, 112);
			this.grpEParam.TabIndex = 1;
			this.grpEParam.TabStop = false;
			this.grpEParam.Text = "E Param";
			// 
			// lblEAddBypass
			// 
			this.lblEAddBypass.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblEAddBypass.Location = new System.Drawing.Point(40, 88);
			this.lblEAddBypass.Name = "lblEAddBypass";
			this.lblEAddBypass.Size = new System.Drawing.Size(56, 16);
			this.lblEAddBypass.TabIndex = 5;
			this.lblEAddBypass.Text = "BYPASS";
			this.lblEAddBypass.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblEAddBypass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblEAddBypass_MouseDown);
			// 
			// lblEAddThrough
			// 
			this.lblEAddThrough.ForeColor = System.Drawing.Color.DimGray;
			this.lblEAddThrough.Location = new System.Drawing.Point(40, 64);
			this.lblEAddThrough.Name = "lblEAddThrough";
			this.lblEAddThrough.Size = new System.Drawing.Size(56, 16);
			this.lblEAddThrough.TabIndex = 4;
			this.lblEAddThrough.Text = "Through";
			this.lblEAddThrough.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblEAddThrough.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblEAddThrough_MouseDown);
			// 
			// lblEAdd
			// 
			this.lblEAdd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblEAdd.Location = new System.Drawing.Point(8, 64);
			this.lblEAdd.Name = "lblEAdd";
			this.lblEAdd.Size = new System.Drawing.Size(32, 16);
			this.lblEAdd.TabIndex = 3;
			this.lblEAdd.Text = "Add";
			this.lblEAdd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblEAmpBypass
			// 
			this.lblEAmpBypass.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblEAmpBypass.Location = new System.Drawing.Point(40, 40);
			this.lblEAmpBypass.Name = "lblEAmpBypass";
			this.lblEAmpBypass.Size = new System.Drawing.Size(56, 16);
			this.lblEAmpBypass.TabIndex = 2;
			this.lblEAmpBypass.Text = "BYPASS";
			this.lblEAmpBypass.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblEAmpBypass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblEAmpBypass_MouseDown);
			// 
			// lblEAmpThrough
			// 
			this.lblEAmpThrough.ForeColor = System.Drawing.Color.DimGray;
			this.lblEAmpThrough.Location = new System.Drawing.Point(40, 16);
			this.lblEAmpThrough.Name = "lblEAmpThrough";
			this.lblEAmpThrough.Size = new System.Drawing.Size(56, 16);
			this.lblEAmpThrough.TabIndex = 1;
			this.lblEAmpThrough.Text = "Through";
			this.lblEAmpThrough.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblEAmpThrough.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblEAmpThrough_MouseDown);
			// 
			// lblEAmp
			// 
			this.lblEAmp.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblEAmp.Location = new System.Drawing.Point(8, 16);
			this.lblEAmp.Name = "lblEAmp";
			this.lblEAmp.Size = new System.Drawing.Size(32, 16);
			this.lblEAmp.TabIndex = 0;
			this.lblEAmp.Text = "Amp";
			this.lblEAmp.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// grpOutput
			// 
			this.grpOutput.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.picOutput});
			this.grpOutput.ForeColor = System.Drawing.Color.Blue;
			this.grpOutput.Location = new System.Drawing.Point(8, 328);
			this.grpOutput.Name = "grpOutput";
			this.grpOutput.Size = new System.Drawing.Size(152, 160);
			this.grpOutput.TabIndex = 2;
			this.grpOutput.TabStop = false;
			this.grpOutput.Text = "A Output";
			// 
			// picOutput
			// 
			this.picOutput.BackColor = System.Drawing.Color.Black;
			this.picOutput.Location = new System.Drawing.Point(8, 16);
			this.picOutput.Name = "picOutput";
			this.picOutput.Size = new System.Drawing.Size(136, 136);
			this.picOutput.TabIndex = 1;
			this.picOutput.TabStop = false;
			this.picOutput.Paint += new System.Windows.Forms.PaintEventHandler(this.picOutput_Paint);
			// 
			// grpAParam
			// 
			this.grpAParam.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtATimeEnd,
																					this.txtATimeStart,
																					this.lblATimeEnd,
																					this.lblATimeStart,
																					this.txtALLimit,
																					this.txtAULimit,
																					this.lblALimitLower,
																					this.lblALimitUpper,
																					this.lblAAdjusterParam,
																					this.lblAAdjuster,
																					this.txtAShift,
																					this.lblAShift,
																					this.txtAAmpLevel,
																					this.lblAAmpLevel,
																					this.lblASourceParam,
																					this.lblASource});
			this.grpAParam.ForeColor = System.Drawing.Color.Blue;
			this.grpAParam.Location = new System.Drawing.Point(328, 0);
			this.grpAParam.Name = "grpAParam";
			this.grpAParam.Size = new System.Drawing.Size(160, 160);
			this.grpAParam.TabIndex = 3;
			this.grpAParam.TabStop = false;
			this.grpAParam.Text = "Oscillator A";
			// 
			// txtATimeEnd
			// 
			this.txtATimeEnd.BackColor = System.Drawing.Color.DimGray;
			this.txtATimeEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtATimeEnd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtATimeEnd.Location = new System.Drawing.Point(88, 136);
			this.txtATimeEnd.Name = "txtATimeEnd";
			this.txtATimeEnd.Size = new System.Drawing.Size(64, 19);
			this.txtATimeEnd.TabIndex = 15;
			this.txtATimeEnd.Text = "1.00";
			this.txtATimeEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtATimeEnd.Visible = false;
			this.txtATimeEnd.TextChanged += new System.EventHandler(this.txtATimeEnd_TextChanged);
			// 
			// txtATimeStart
			// 
			this.txtATimeStart.BackColor = System.Drawing.Color.DimGray;
			this.txtATimeStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtATimeStart.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtATimeStart.Location = new System.Drawing.Point(88, 112);
			this.txtATimeStart.Name = "txtATimeStart";
			this.txtATimeStart.Size = new System.Drawing.Size(64, 19);
			this.txtATimeStart.TabIndex = 14;
			this.txtATimeStart.Text = "0.00";
			this.txtATimeStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtATimeStart.Visible = false;
			this.txtATimeStart.TextChanged += new System.EventHandler(this.txtATimeStart_TextChanged);
			// 
			// lblATimeEnd
			// 
			this.lblATimeEnd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblATimeEnd.Location = new System.Drawing.Point(8, 136);
			this.lblATimeEnd.Name = "lblATimeEnd";
			this.lblATimeEnd.Size = new System.Drawing.Size(72, 16);
			this.lblATimeEnd.TabIndex = 13;
			this.lblATimeEnd.Text = "Time End";
			this.lblATimeEnd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblATimeEnd.Visible = false;
			// 
			// lblATimeStart
			// 
			this.lblATimeStart.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblATimeStart.Location = new System.Drawing.Point(8, 112);
			this.lblATimeStart.Name = "lblATimeStart";
			this.lblATimeStart.Size = new System.Drawing.Size(64, 16);
			this.lblATimeStart.TabIndex = 12;
			this.lblATimeStart.Text = "Time Start";
			this.lblATimeStart.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblATimeStart.Visible = false;
			// 
			// txtALLimit
			// 
			this.txtALLimit.BackColor = System.Drawing.Color.DimGray;
			this.txtALLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtALLimit.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtALLimit.Location = new System.Drawing.Point(88, 136);
			this.txtALLimit.Name = "txtALLimit";
			this.txtALLimit.Size = new System.Drawing.Size(64, 19);
			this.txtALLimit.TabIndex = 11;
			this.txtALLimit.Text = "-0.50";
			this.txtALLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtALLimit.TextChanged += new System.EventHandler(this.txtALLimit_TextChanged);
			// 
			// txtAULimit
			// 
			this.txtAULimit.BackColor = System.Drawing.Color.DimGray;
			this.txtAULimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAULimit.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtAULimit.Location = new System.Drawing.Point(88, 112);
			this.txtAULimit.Name = "txtAULimit";
			this.txtAULimit.Size = new System.Drawing.Size(64, 19);
			this.txtAULimit.TabIndex = 10;
			this.txtAULimit.Text = "1.00";
			this.txtAULimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtAULimit.TextChanged += new System.EventHandler(this.txtAULimit_TextChanged);
			// 
			// lblALimitLower
			// 
			this.lblALimitLower.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblALimitLower.Location = new System.Drawing.Point(8, 136);
			this.lblALimitLower.Name = "lblALimitLower";
			this.lblALimitLower.Size = new System.Drawing.Size(72, 16);
			this.lblALimitLower.TabIndex = 9;
			this.lblALimitLower.Text = "Limit Lower";
			this.lblALimitLower.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblALimitUpper
			// 
			this.lblALimitUpper.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblALimitUpper.Location = new System.Drawing.Point(8, 112);
			this.lblALimitUpper.Name = "lblALimitUpper";
			this.lblALimitUpper.Size = new System.Drawing.Size(72, 16);
			this.lblALimitUpper.TabIndex = 8;
			this.lblALimitUpper.Text = "Limit Upper";
			this.lblALimitUpper.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblAAdjusterParam
			// 
			this.lblAAdjusterParam.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblAAdjusterParam.Location = new System.Drawing.Point(88, 88);
			this.lblAAdjusterParam.Name = "lblAAdjusterParam";
			this.lblAAdjusterParam.Size = new System.Drawing.Size(64, 16);
			this.lblAAdjusterParam.TabIndex = 7;
			this.lblAAdjusterParam.Text = "Limit";
			this.lblAAdjusterParam.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblAAdjusterParam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblAAdjusterParam_MouseDown);
			// 
			// lblAAdjuster
			// 
			this.lblAAdjuster.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblAAdjuster.Location = new System.Drawing.Point(8, 88);
			this.lblAAdjuster.Name = "lblAAdjuster";
			this.lblAAdjuster.Size = new System.Drawing.Size(64, 16);
			this.lblAAdjuster.TabIndex = 6;
			this.lblAAdjuster.Text = "Adjuster";
			this.lblAAdjuster.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtAShift
			// 
			this.txtAShift.BackColor = System.Drawing.Color.DimGray;
			this.txtAShift.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAShift.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtAShift.Location = new System.Drawing.Point(88, 64);
			this.txtAShift.Name = "txtAShift";
			this.txtAShift.Size = new System.Drawing.Size(64, 19);
			this.txtAShift.TabIndex = 5;
			this.txtAShift.Text = "0.00";
			this.txtAShift.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtAShift.TextChanged += new System.EventHandler(this.txtAShift_TextChanged);
			// 
			// lblAShift
			// 
			this.lblAShift.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblAShift.Location = new System.Drawing.Point(8, 64);
			this.lblAShift.Name = "lblAShift";
			this.lblAShift.Size = new System.Drawing.Size(64, 16);
			this.lblAShift.TabIndex = 4;
			this.lblAShift.Text = "Shift";
			this.lblAShift.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtAAmpLevel
			// 
			this.txtAAmpLevel.BackColor = System.Drawing.Color.DimGray;
			this.txtAAmpLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAAmpLevel.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtAAmpLevel.Location = new System.Drawing.Point(88, 40);
			this.txtAAmpLevel.Name = "txtAAmpLevel";
			this.txtAAmpLevel.Size = new System.Drawing.Size(64, 19);
			this.txtAAmpLevel.TabIndex = 3;
			this.txtAAmpLevel.Text = "1.00";
			this.txtAAmpLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtAAmpLevel.TextChanged += new System.EventHandler(this.txtAAmpLevel_TextChanged);
			// 
			// lblAAmpLevel
			// 
			this.lblAAmpLevel.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblAAmpLevel.Location = new System.Drawing.Point(8, 40);
			this.lblAAmpLevel.Name = "lblAAmpLevel";
			this.lblAAmpLevel.Size = new System.Drawing.Size(64, 16);
			this.lblAAmpLevel.TabIndex = 2;
			this.lblAAmpLevel.Text = "Amp Level";
			this.lblAAmpLevel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblASourceParam
			// 
			this.lblASourceParam.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblASourceParam.Location = new System.Drawing.Point(88, 16);
			this.lblASourceParam.Name = "lblASourceParam";
			this.lblASourceParam.Size = new System.Drawing.Size(64, 16);
			this.lblASourceParam.TabIndex = 1;
			this.lblASourceParam.Text = "Line";
			this.lblASourceParam.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblASourceParam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblASourceParam_MouseDown);
			// 
			// lblASource
			// 
			this.lblASource.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblASource.Location = new System.Drawing.Point(8, 16);
			this.lblASource.Name = "lblASource";
			this.lblASource.Size = new System.Drawing.Size(48, 16);
			this.lblASource.TabIndex = 0;
			this.lblASource.Text = "Source";
			this.lblASource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpBParam
			// 
			this.grpBParam.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtBTimeEnd,
																					this.txtBTimeStart,
																					this.lblBTimeEnd,
																					this.lblBTimeStart,
																					this.txtBLLimit,
																					this.txtBULimit,
																					this.lblBLimitLower,
																					this.lblBLimitUpper,
																					this.lblBAdjusterParam,
																					this.lblBAdjuster,
																					this.txtBShift,
																					this.lblBShift,
																					this.txtBAmpLevel,
																					this.lblBAmpLevel,
																					this.lblBSourceParam,
																					this.lblBSource});
			this.grpBParam.ForeColor = System.Drawing.Color.Blue;
			this.grpBParam.Location = new System.Drawing.Point(496, 0);
			this.grpBParam.Name = "grpBParam";
			this.grpBParam.Size = new System.Drawing.Size(160, 160);
			this.grpBParam.TabIndex = 4;
			this.grpBParam.TabStop = false;
			this.grpBParam.Text = "Oscillator B";
			// 
			// txtBTimeEnd
			// 
			this.txtBTimeEnd.BackColor = System.Drawing.Color.DimGray;
			this.txtBTimeEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBTimeEnd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtBTimeEnd.Location = new System.Drawing.Point(88, 136);
			this.txtBTimeEnd.Name = "txtBTimeEnd";
			this.txtBTimeEnd.Size = new System.Drawing.Size(64, 19);
			this.txtBTimeEnd.TabIndex = 27;
			this.txtBTimeEnd.Text = "1.00";
			this.txtBTimeEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtBTimeEnd.Visible = false;
			this.txtBTimeEnd.TextChanged += new System.EventHandler(this.txtBTimeEnd_TextChanged);
			// 
			// txtBTimeStart
			// 
			this.txtBTimeStart.BackColor = System.Drawing.Color.DimGray;
			this.txtBTimeStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBTimeStart.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtBTimeStart.Location = new System.Drawing.Point(88, 112);
			this.txtBTimeStart.Name = "txtBTimeStart";
			this.txtBTimeStart.Size = new System.Drawing.Size(64, 19);
			this.txtBTimeStart.TabIndex = 26;
			this.txtBTimeStart.Text = "0.00";
			this.txtBTimeStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtBTimeStart.Visible = false;
			this.txtBTimeStart.TextChanged += new System.EventHandler(this.txtBTimeStart_TextChanged);
			// 
			// lblBTimeEnd
			// 
			this.lblBTimeEnd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblBTimeEnd.Location = new System.Drawing.Point(8, 136);
			this.lblBTimeEnd.Name = "lblBTimeEnd";
			this.lblBTimeEnd.Size = new System.Drawing.Size(72, 16);
			this.lblBTimeEnd.TabIndex = 25;
			this.lblBTimeEnd.Text = "Time End";
			this.lblBTimeEnd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblBTimeEnd.Visible = false;
			// 
			// lblBTimeStart
			// 
			this.lblBTimeStart.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblBTimeStart.Location = new System.Drawing.Point(8, 112);
			this.lblBTimeStart.Name = "lblBTimeStart";
			this.lblBTimeStart.Size = new System.Drawing.Size(64, 16);
			this.lblBTimeStart.TabIndex = 24;
			this.lblBTimeStart.Text = "Time Start";
			this.lblBTimeStart.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblBTimeStart.Visible = false;
			// 
			// txtBLLimit
			// 
			this.txtBLLimit.BackColor = System.Drawing.Color.DimGray;
			this.txtBLLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBLLimit.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtBLLimit.Location = new System.Drawing.Point(88, 136);
			this.txtBLLimit.Name = "txtBLLimit";
			this.txtBLLimit.Size = new System.Drawing.Size(64, 19);
			this.txtBLLimit.TabIndex = 23;
			this.txtBLLimit.Text = "-0.50";
			this.txtBLLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtBLLimit.TextChanged += new System.EventHandler(this.txtBLLimit_TextChanged);
			// 
			// txtBULimit
			// 
			this.txtBULimit.BackColor = System.Drawing.Color.DimGray;
			this.txtBULimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBULimit.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtBULimit.Location = new System.Drawing.Point(88, 112);
			this.txtBULimit.Name = "txtBULimit";
			this.txtBULimit.Size = new System.Drawing.Size(64, 19);
			this.txtBULimit.TabIndex = 22;
			this.txtBULimit.Text = "1.00";
			this.txtBULimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtBULimit.TextChanged += new System.EventHandler(this.txtBULimit_TextChanged);
			// 
			// lblBLimitLower
			// 
			this.lblBLimitLower.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblBLimitLower.Location = new System.Drawing.Point(8, 136);
			this.lblBLimitLower.Name = "lblBLimitLower";
			this.lblBLimitLower.Size = new System.Drawing.Size(72, 16);
			this.lblBLimitLower.TabIndex = 21;
			this.lblBLimitLower.Text = "Limit Lower";
			this.lblBLimitLower.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblBLimitUpper
			// 
			this.lblBLimitUpper.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblBLimitUpper.Location = new System.Drawing.Point(8, 112);
			this.lblBLimitUpper.Name = "lblBLimitUpper";
			this.lblBLimitUpper.Size = new System.Drawing.Size(72, 16);
			this.lblBLimitUpper.TabIndex = 20;
			this.lblBLimitUpper.Text = "Limit Upper";
			this.lblBLimitUpper.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblBAdjusterParam
			// 
			this.lblBAdjusterParam.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblBAdjusterParam.Location = new System.Drawing.Point(88, 88);
			this.lblBAdjusterParam.Name = "lblBAdjusterParam";
			this.lblBAdjusterParam.Size = new System.Drawing.Size(64, 16);
			this.lblBAdjusterParam.TabIndex = 19;
			this.lblBAdjusterParam.Text = "Limit";
			this.lblBAdjusterParam.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblBAdjusterParam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblBAdjusterParam_MouseDown);
			// 
			// lblBAdjuster
			// 
			this.lblBAdjuster.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblBAdjuster.Location = new System.Drawing.Point(8, 88);
			this.lblBAdjuster.Name = "lblBAdjuster";
			this.lblBAdjuster.Size = new System.Drawing.Size(64, 16);
			this.lblBAdjuster.TabIndex = 18;
			this.lblBAdjuster.Text = "Adjuster";
			this.lblBAdjuster.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtBShift
			// 
			this.txtBShift.BackColor = System.Drawing.Color.DimGray;
			this.txtBShift.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBShift.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtBShift.Location = new System.Drawing.Point(88, 64);
			this.txtBShift.Name = "txtBShift";
			this.txtBShift.Size = new System.Drawing.Size(64, 19);
			this.txtBShift.TabIndex = 17;
			this.txtBShift.Text = "0.00";
			this.txtBShift.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtBShift.TextChanged += new System.EventHandler(this.txtBShift_TextChanged);
			// 
			// lblBShift
			// 
			this.lblBShift.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblBShift.Location = new System.Drawing.Point(8, 64);
			this.lblBShift.Name = "lblBShift";
			this.lblBShift.Size = new System.Drawing.Size(64, 16);
			this.lblBShift.TabIndex = 16;
			this.lblBShift.Text = "Shift";
			this.lblBShift.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtBAmpLevel
			// 
			this.txtBAmpLevel.BackColor = System.Drawing.Color.DimGray;
			this.txtBAmpLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBAmpLevel.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtBAmpLevel.Location = new System.Drawing.Point(88, 40);
			this.txtBAmpLevel.Name = "txtBAmpLevel";
			this.txtBAmpLevel.Size = new System.Drawing.Size(64, 19);
			this.txtBAmpLevel.TabIndex = 15;
			this.txtBAmpLevel.Text = "1.00";
			this.txtBAmpLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtBAmpLevel.TextChanged += new System.EventHandler(this.txtBAmpLevel_TextChanged);
			// 
			// lblBAmpLevel
			// 
			this.lblBAmpLevel.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblBAmpLevel.Location = new System.Drawing.Point(8, 40);
			this.lblBAmpLevel.Name = "lblBAmpLevel";
			this.lblBAmpLevel.Size = new System.Drawing.Size(64, 16);
			this.lblBAmpLevel.TabIndex = 14;
			this.lblBAmpLevel.Text = "Amp Level";
			this.lblBAmpLevel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblBSourceParam
			// 
			this.lblBSourceParam.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblBSourceParam.Location = new System.Drawing.Point(88, 16);
			this.lblBSourceParam.Name = "lblBSourceParam";
			this.lblBSourceParam.Size = new System.Drawing.Size(64, 16);
			this.lblBSourceParam.TabIndex = 13;
			this.lblBSourceParam.Text = "Line";
			this.lblBSourceParam.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblBSourceParam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblBSourceParam_MouseDown);
			// 
			// lblBSource
			// 
			this.lblBSource.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblBSource.Location = new System.Drawing.Point(8, 16);
			this.lblBSource.Name = "lblBSource";
			this.lblBSource.Size = new System.Drawing.Size(48, 16);
			this.lblBSource.TabIndex = 12;
			this.lblBSource.Text = "Source";
			this.lblBSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpCParam
			// 
			this.grpCParam.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtCTimeEnd,
																					this.txtCTimeStart,
																					this.lblCTimeEnd,
																					this.lblCTimeStart,
																					this.txtCLLimit,
																					this.txtCULimit,
																					this.lblCLimitLower,
																					this.lblCLimitUpper,
																					this.lblCAdjusterParam,
																					this.lblCAdjuster,
																					this.txtCShift,
																					this.lblCShift,
																					this.txtCAmpLevel,
																					this.lblCAmpLevel,
																					this.lblCSourceParam,
																					this.lblCSource});
			this.grpCParam.ForeColor = System.Drawing.Color.Blue;
			this.grpCParam.Location = new System.Drawing.Point(328, 168);
			this.grpCParam.Name = "grpCParam";
			this.grpCParam.Size = new System.Drawing.Size(160, 160);
			this.grpCParam.TabIndex = 5;
			this.grpCParam.TabStop = false;
			this.grpCParam.Text = "Oscillator C";
			// 
			// txtCTimeEnd
			// 
			this.txtCTimeEnd.BackColor = System.Drawing.Color.DimGray;
			this.txtCTimeEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCTimeEnd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtCTimeEnd.Location = new System.Drawing.Point(88, 136);
			this.txtCTimeEnd.Name = "txtCTimeEnd";
			this.txtCTimeEnd.Size = new System.Drawing.Size(64, 19);
			this.txtCTimeEnd.TabIndex = 27;
			this.txtCTimeEnd.Text = "1.00";
			this.txtCTimeEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCTimeEnd.Visible = false;
			this.txtCTimeEnd.TextChanged += new System.EventHandler(this.txtCTimeEnd_TextChanged);
			// 
			// txtCTimeStart
			// 
			this.txtCTimeStart.BackColor = System.Drawing.Color.DimGray;
			this.txtCTimeStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCTimeStart.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtCTimeStart.Location = new System.Drawing.Point(88, 112);
			this.txtCTimeStart.Name = "txtCTimeStart";
			this.txtCTimeStart.Size = new System.Drawing.Size(64, 19);
			this.txtCTimeStart.TabIndex = 26;
			this.txtCTimeStart.Text = "0.00";
			this.txtCTimeStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCTimeStart.Visible = false;
			this.txtCTimeStart.TextChanged += new System.EventHandler(this.txtCTimeStart_TextChanged);
			// 
			// lblCTimeEnd
			// 
			this.lblCTimeEnd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblCTimeEnd.Location = new System.Drawing.Point(8, 136);
			this.lblCTimeEnd.Name = "lblCTimeEnd";
			this.lblCTimeEnd.Size = new System.Drawing.Size(72, 16);
			this.lblCTimeEnd.TabIndex = 25;
			this.lblCTimeEnd.Text = "Time End";
			this.lblCTimeEnd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblCTimeEnd.Visible = false;
			// 
			// lblCTimeStart
			// 
			this.lblCTimeStart.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblCTimeStart.Location = new System.Drawing.Point(8, 112);
			this.lblCTimeStart.Name = "lblCTimeStart";
			this.lblCTimeStart.Size = new System.Drawing.Size(64, 16);
			this.lblCTimeStart.TabIndex = 24;
			this.lblCTimeStart.Text = "Time Start";
			this.lblCTimeStart.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblCTimeStart.Visible = false;
			// 
			// txtCLLimit
			// 
			this.txtCLLimit.BackColor = System.Drawing.Color.DimGray;
			this.txtCLLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCLLimit.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtCLLimit.Location = new System.Drawing.Point(88, 136);
			this.txtCLLimit.Name = "txtCLLimit";
			this.txtCLLimit.Size = new System.Drawing.Size(64, 19);
			this.txtCLLimit.TabIndex = 23;
			this.txtCLLimit.Text = "-0.50";
			this.txtCLLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCLLimit.TextChanged += new System.EventHandler(this.txtCLLimit_TextChanged);
			// 
			// txtCULimit
			// 
			this.txtCULimit.BackColor = System.Drawing.Color.DimGray;
			this.txtCULimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCULimit.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtCULimit.Location = new System.Drawing.Point(88, 112);
			this.txtCULimit.Name = "txtCULimit";
			this.txtCULimit.Size = new System.Drawing.Size(64, 19);
			this.txtCULimit.TabIndex = 22;
			this.txtCULimit.Text = "1.00";
			this.txtCULimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCULimit.TextChanged += new System.EventHandler(this.txtCULimit_TextChanged);
			// 
			// lblCLimitLower
			// 
			this.lblCLimitLower.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblCLimitLower.Location = new System.Drawing.Point(8, 136);
			this.lblCLimitLower.Name = "lblCLimitLower";
			this.lblCLimitLower.Size = new System.Drawing.Size(72, 16);
			this.lblCLimitLower.TabIndex = 21;
			this.lblCLimitLower.Text = "Limit Lower";
			this.lblCLimitLower.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblCLimitUpper
			// 
			this.lblCLimitUpper.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblCLimitUpper.Location = new System.Drawing.Point(8, 112);
			this.lblCLimitUpper.Name = "lblCLimitUpper";
			this.lblCLimitUpper.Size = new System.Drawing.Size(72, 16);
			this.lblCLimitUpper.TabIndex = 20;
			this.lblCLimitUpper.Text = "Limit Upper";
			this.lblCLimitUpper.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblCAdjusterParam
			// 
			this.lblCAdjusterParam.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblCAdjusterParam.Location = new System.Drawing.Point(88, 88);
			this.lblCAdjusterParam.Name = "lblCAdjusterParam";
			this.lblCAdjusterParam.Size = new System.Drawing.Size(64, 16);
			this.lblCAdjusterParam.TabIndex = 19;
			this.lblCAdjusterParam.Text = "Limit";
			this.lblCAdjusterParam.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblCAdjusterParam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCAdjusterParam_MouseDown);
			// 
			// lblCAdjuster
			// 
			this.lblCAdjuster.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblCAdjuster.Location = new System.Drawing.Point(8, 88);
			this.lblCAdjuster.Name = "lblCAdjuster";
			this.lblCAdjuster.Size = new System.Drawing.Size(64, 16);
			this.lblCAdjuster.TabIndex = 18;
			this.lblCAdjuster.Text = "Adjuster";
			this.lblCAdjuster.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtCShift
			// 
			this.txtCShift.BackColor = System.Drawing.Color.DimGray;
			this.txtCShift.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCShift.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtCShift.Location = new System.Drawing.Point(88, 64);
			this.txtCShift.Name = "txtCShift";
			this.txtCShift.Size = new System.Drawing.Size(64, 19);
			this.txtCShift.TabIndex = 17;
			this.txtCShift.Text = "0.00";
			this.txtCShift.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCShift.TextChanged += new System.EventHandler(this.txtCShift_TextChanged);
			// 
			// lblCShift
			// 
			this.lblCShift.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblCShift.Location = new System.Drawing.Point(8, 64);
			this.lblCShift.Name = "lblCShift";
			this.lblCShift.Size = new System.Drawing.Size(64, 16);
			this.lblCShift.TabIndex = 16;
			this.lblCShift.Text = "Shift";
			this.lblCShift.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtCAmpLevel
			// 
			this.txtCAmpLevel.BackColor = System.Drawing.Color.DimGray;
			this.txtCAmpLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCAmpLevel.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtCAmpLevel.Location = new System.Drawing.Point(88, 40);
			this.txtCAmpLevel.Name = "txtCAmpLevel";
			this.txtCAmpLevel.Size = new System.Drawing.Size(64, 19);
			this.txtCAmpLevel.TabIndex = 15;
			this.txtCAmpLevel.Text = "1.00";
			this.txtCAmpLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCAmpLevel.TextChanged += new System.EventHandler(this.txtCAmpLevel_TextChanged);
			// 
			// lblCAmpLevel
			// 
			this.lblCAmpLevel.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblCAmpLevel.Location = new System.Drawing.Point(8, 40);
			this.lblCAmpLevel.Name = "lblCAmpLevel";
			this.lblCAmpLevel.Size = new System.Drawing.Size(64, 16);
			this.lblCAmpLevel.TabIndex = 14;
			this.lblCAmpLevel.Text = "Amp Level";
			this.lblCAmpLevel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblCSourceParam
			// 
			this.lblCSourceParam.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblCSourceParam.Location = new System.Drawing.Point(88, 16);
			this.lblCSourceParam.Name = "lblCSourceParam";
			this.lblCSourceParam.Size = new System.Drawing.Size(64, 16);
			this.lblCSourceParam.TabIndex = 13;
			this.lblCSourceParam.Text = "Line";
			this.lblCSourceParam.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblCSourceParam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCSourceParam_MouseDown);
			// 
			// lblCSource
			// 
			this.lblCSource.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblCSource.Location = new System.Drawing.Point(8, 16);
			this.lblCSource.Name = "lblCSource";
			this.lblCSource.Size = new System.Drawing.Size(48, 16);
			this.lblCSource.TabIndex = 12;
			this.lblCSource.Text = "Source";
			this.lblCSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpDParam
			// 
			this.grpDParam.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtDTimeEnd,
																					this.txtDTimeStart,
																					this.lblDTimeEnd,
																					this.lblDTimeStart,
																					this.txtDLLimit,
																					this.txtDULimit,
																					this.lblDLimitLower,
																					this.lblDLimitUpper,
																					this.lblDAdjusterParam,
																					this.lblDAdjuster,
																					this.txtDShift,
																					this.lblDShift,
																					this.txtDAmpLevel,
																					this.lblDAmpLevel,
																					this.lblDSourceParam,
																					this.lblDSource});
			this.grpDParam.ForeColor = System.Drawing.Color.Blue;
			this.grpDParam.Location = new System.Drawing.Point(496, 168);
			this.grpDParam.Name = "grpDParam";
			this.grpDParam.Size = new System.Drawing.Size(160, 160);
			this.grpDParam.TabIndex = 6;
			this.grpDParam.TabStop = false;
			this.grpDParam.Text = "Oscillator D";
			// 
			// txtDTimeEnd
			// 
			this.txtDTimeEnd.BackColor = System.Drawing.Color.DimGray;
			this.txtDTimeEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDTimeEnd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtDTimeEnd.Location = new System.Drawing.Point(88, 136);
			this.txtDTimeEnd.Name = "txtDTimeEnd";
			this.txtDTimeEnd.Size = new System.Drawing.Size(64, 19);
			this.txtDTimeEnd.TabIndex = 27;
			this.txtDTimeEnd.Text = "1.00";
			this.txtDTimeEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtDTimeEnd.Visible = false;
			this.txtDTimeEnd.TextChanged += new System.EventHandler(this.txtDTimeEnd_TextChanged);
			// 
			// txtDTimeStart
			// 
			this.txtDTimeStart.BackColor = System.Drawing.Color.DimGray;
			this.txtDTimeStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDTimeStart.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtDTimeStart.Location = new System.Drawing.Point(88, 112);
			this.txtDTimeStart.Name = "txtDTimeStart";
			this.txtDTimeStart.Size = new System.Drawing.Size(64, 19);
			this.txtDTimeStart.TabIndex = 26;
			this.txtDTimeStart.Text = "0.00";
			this.txtDTimeStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtDTimeStart.Visible = false;
			this.txtDTimeStart.TextChanged += new System.EventHandler(this.txtDTimeStart_TextChanged);
			// 
			// lblDTimeEnd
			// 
			this.lblDTimeEnd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblDTimeEnd.Location = new System.Drawing.Point(8, 136);
			this.lblDTimeEnd.Name = "lblDTimeEnd";
			this.lblDTimeEnd.Size = new System.Drawing.Size(72, 16);
			this.lblDTimeEnd.TabIndex = 25;
			this.lblDTimeEnd.Text = "Time End";
			this.lblDTimeEnd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblDTimeEnd.Visible = false;
			// 
			// lblDTimeStart
			// 
			this.lblDTimeStart.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblDTimeStart.Location = new System.Drawing.Point(8, 112);
			this.lblDTimeStart.Name = "lblDTimeStart";
			this.lblDTimeStart.Size = new System.Drawing.Size(64, 16);
			this.lblDTimeStart.TabIndex = 24;
			this.lblDTimeStart.Text = "Time Start";
			this.lblDTimeStart.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblDTimeStart.Visible = false;
			// 
			// txtDLLimit
			// 
			this.txtDLLimit.BackColor = System.Drawing.Color.DimGray;
			this.txtDLLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDLLimit.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtDLLimit.Location = new System.Drawing.Point(88, 136);
			this.txtDLLimit.Name = "txtDLLimit";
			this.txtDLLimit.Size = new System.Drawing.Size(64, 19);
			this.txtDLLimit.TabIndex = 23;
			this.txtDLLimit.Text = "-0.50";
			this.txtDLLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtDLLimit.TextChanged += new System.EventHandler(this.txtDLLimit_TextChanged);
			// 
			// txtDULimit
			// 
			this.txtDULimit.BackColor = System.Drawing.Color.DimGray;
			this.txtDULimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDULimit.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtDULimit.Location = new System.Drawing.Point(88, 112);
			this.txtDULimit.Name = "txtDULimit";
			this.txtDULimit.Size = new System.Drawing.Size(64, 19);
			this.txtDULimit.TabIndex = 22;
			this.txtDULimit.Text = "1.00";
			this.txtDULimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtDULimit.TextChanged += new System.EventHandler(this.txtDULimit_TextChanged);
			// 
			// lblDLimitLower
			// 
			this.lblDLimitLower.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblDLimitLower.Location = new System.Drawing.Point(8, 136);
			this.lblDLimitLower.Name = "lblDLimitLower";
			this.lblDLimitLower.Size = new System.Drawing.Size(72, 16);
			this.lblDLimitLower.TabIndex = 21;
			this.lblDLimitLower.Text = "Limit Lower";
			this.lblDLimitLower.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblDLimitUpper
			// 
			this.lblDLimitUpper.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblDLimitUpper.Location = new System.Drawing.Point(8, 112);
			this.lblDLimitUpper.Name = "lblDLimitUpper";
			this.lblDLimitUpper.Size = new System.Drawing.Size(72, 16);
			this.lblDLimitUpper.TabIndex = 20;
			this.lblDLimitUpper.Text = "Limit Upper";
			this.lblDLimitUpper.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblDAdjusterParam
			// 
			this.lblDAdjusterParam.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblDAdjusterParam.Location = new System.Drawing.Point(88, 88);
			this.lblDAdjusterParam.Name = "lblDAdjusterParam";
			this.lblDAdjusterParam.Size = new System.Drawing.Size(64, 16);
			this.lblDAdjusterParam.TabIndex = 19;
			this.lblDAdjusterParam.Text = "Limit";
			this.lblDAdjusterParam.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblDAdjusterParam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDAdjusterParam_MouseDown);
			// 
			// lblDAdjuster
			// 
			this.lblDAdjuster.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblDAdjuster.Location = new System.Drawing.Point(8, 88);
			this.lblDAdjuster.Name = "lblDAdjuster";
			this.lblDAdjuster.Size = new System.Drawing.Size(64, 16);
			this.lblDAdjuster.TabIndex = 18;
			this.lblDAdjuster.Text = "Adjuster";
			this.lblDAdjuster.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtDShift
			// 
			this.txtDShift.BackColor = System.Drawing.Color.DimGray;
			this.txtDShift.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDShift.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtDShift.Location = new System.Drawing.Point(88, 64);
			this.txtDShift.Name = "txtDShift";
			this.txtDShift.Size = new System.Drawing.Size(64, 19);
			this.txtDShift.TabIndex = 17;
			this.txtDShift.Text = "0.00";
			this.txtDShift.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtDShift.TextChanged += new System.EventHandler(this.txtDShift_TextChanged);
			// 
			// lblDShift
			// 
			this.lblDShift.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblDShift.Location = new System.Drawing.Point(8, 64);
			this.lblDShift.Name = "lblDShift";
			this.lblDShift.Size = new System.Drawing.Size(64, 16);
			this.lblDShift.TabIndex = 16;
			this.lblDShift.Text = "Shift";
			this.lblDShift.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtDAmpLevel
			// 
			this.txtDAmpLevel.BackColor = System.Drawing.Color.DimGray;
			this.txtDAmpLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDAmpLevel.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtDAmpLevel.Location = new System.Drawing.Point(88, 40);
			this.txtDAmpLevel.Name = "txtDAmpLevel";
			this.txtDAmpLevel.Size = new System.Drawing.Size(64, 19);
			this.txtDAmpLevel.TabIndex = 15;
			this.txtDAmpLevel.Text = "1.00";
			this.txtDAmpLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtDAmpLevel.TextChanged += new System.EventHandler(this.txtDAmpLevel_TextChanged);
			// 
			// lblDAmpLevel
			// 
			this.lblDAmpLevel.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblDAmpLevel.Location = new System.Drawing.Point(8, 40);
			this.lblDAmpLevel.Name = "lblDAmpLevel";
			this.lblDAmpLevel.Size = new System.Drawing.Size(64, 16);
			this.lblDAmpLevel.TabIndex = 14;
			this.lblDAmpLevel.Text = "Amp Level";
			this.lblDAmpLevel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblDSourceParam
			// 
			this.lblDSourceParam.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblDSourceParam.Location = new System.Drawing.Point(88, 16);
			this.lblDSourceParam.Name = "lblDSourceParam";
			this.lblDSourceParam.Size = new System.Drawing.Size(64, 16);
			this.lblDSourceParam.TabIndex = 13;
			this.lblDSourceParam.Text = "Line";
			this.lblDSourceParam.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblDSourceParam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDSourceParam_MouseDown);
			// 
			// lblDSource
			// 
			this.lblDSource.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblDSource.Location = new System.Drawing.Point(8, 16);
			this.lblDSource.Name = "lblDSource";
			this.lblDSource.Size = new System.Drawing.Size(48, 16);
			this.lblDSource.TabIndex = 12;
			this.lblDSource.Text = "Source";
			this.lblDSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpLFOParam
			// 
			this.grpLFOParam.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.txtLFOSineEnd,
																					  this.lblLFOSineEnd,
																					  this.txtLFOSineStart,
																					  this.lblLFOSineStart});
			this.grpLFOParam.ForeColor = System.Drawing.Color.Blue;
			this.grpLFOParam.Location = new System.Drawing.Point(664, 0);
			this.grpLFOParam.Name = "grpLFOParam";
			this.grpLFOParam.Size = new System.Drawing.Size(96, 160);
			this.grpLFOParam.TabIndex = 7;
			this.grpLFOParam.TabStop = false;
			this.grpLFOParam.Text = "LFO";
			// 
			// txtLFOSineEnd
			// 
			this.txtLFOSineEnd.BackColor = System.Drawing.Color.DimGray;
			this.txtLFOSineEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLFOSineEnd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtLFOSineEnd.Location = new System.Drawing.Point(8, 88);
			this.txtLFOSineEnd.Name = "txtLFOSineEnd";
			this.txtLFOSineEnd.Size = new System.Drawing.Size(80, 19);
			this.txtLFOSineEnd.TabIndex = 3;
			this.txtLFOSineEnd.Text = "360";
			this.txtLFOSineEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtLFOSineEnd.TextChanged += new System.EventHandler(this.txtLFOSineEnd_TextChanged);
			// 
			// lblLFOSineEnd
			// 
			this.lblLFOSineEnd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblLFOSineEnd.Location = new System.Drawing.Point(8, 64);
			this.lblLFOSineEnd.Name = "lblLFOSineEnd";
			this.lblLFOSineEnd.Size = new System.Drawing.Size(80, 16);
			this.lblLFOSineEnd.TabIndex = 2;
			this.lblLFOSineEnd.Text = "Sine End";
			this.lblLFOSineEnd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtLFOSineStart
			// 
			this.txtLFOSineStart.BackColor = System.Drawing.Color.DimGray;
			this.txtLFOSineStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLFOSineStart.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtLFOSineStart.Location = new System.Drawing.Point(8, 40);
			this.txtLFOSineStart.Name = "txtLFOSineStart";
			this.txtLFOSineStart.Size = new System.Drawing.Size(80, 19);
			this.txtLFOSineStart.TabIndex = 1;
			this.txtLFOSineStart.Text = "0";
			this.txtLFOSineStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtLFOSineStart.TextChanged += new System.EventHandler(this.txtLFOSineStart_TextChanged);
			// 
			// lblLFOSineStart
			// 
			this.lblLFOSineStart.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblLFOSineStart.Location = new System.Drawing.Point(8, 16);
			this.lblLFOSineStart.Name = "lblLFOSineStart";
			this.lblLFOSineStart.Size = new System.Drawing.Size(80, 16);
			this.lblLFOSineStart.TabIndex = 0;
			this.lblLFOSineStart.Text = "Sine Start";
			this.lblLFOSineStart.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// grpFMParam
			// 
			this.grpFMParam.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblFMBypass,
																					 this.lblFMThrough});
			this.grpFMParam.ForeColor = System.Drawing.Color.Blue;
			this.grpFMParam.Location = new System.Drawing.Point(664, 168);
			this.grpFMParam.Name = "grpFMParam";
			this.grpFMParam.Size = new System.Drawing.Size(96, 64);
			this.grpFMParam.TabIndex = 8;
			this.grpFMParam.TabStop = false;
			this.grpFMParam.Text = "FM Control";
			// 
			// lblFMBypass
			// 
			this.lblFMBypass.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblFMBypass.Location = new System.Drawing.Point(8, 40);
			this.lblFMBypass.Name = "lblFMBypass";
			this.lblFMBypass.Size = new System.Drawing.Size(80, 16);
			this.lblFMBypass.TabIndex = 1;
			this.lblFMBypass.Text = "BYPASS";
			this.lblFMBypass.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.lblFMBypass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblFMBypass_MouseDown);
			// 
			// lblFMThrough
			// 
			this.lblFMThrough.ForeColor = System.Drawing.Color.DimGray;
			this.lblFMThrough.Location = new System.Drawing.Point(8, 16);
			this.lblFMThrough.Name = "lblFMThrough";
			this.lblFMThrough.Size = new System.Drawing.Size(80, 16);
			this.lblFMThrough.TabIndex = 0;
			this.lblFMThrough.Text = "Through";
			this.lblFMThrough.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.lblFMThrough.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblFMThrough_MouseDown);
			// 
			// grpAdjusterParam
			// 
			this.grpAdjusterParam.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.lblAdjusterType,
																						   this.lblAdjuster,
																						   this.lblCBias,
																						   this.txtAdjLLimit,
																						   this.lblDBias,
																						   this.txtAdjULimit,
																						   this.label8,
																						   this.label7});
			this.grpAdjusterParam.ForeColor = System.Drawing.Color.Blue;
			this.grpAdjusterParam.Location = new System.Drawing.Point(408, 456);
			this.grpAdjusterParam.Name = "grpAdjusterParam";
			this.grpAdjusterParam.Size = new System.Drawing.Size(352, 64);
			this.grpAdjusterParam.TabIndex = 9;
			this.grpAdjusterParam.TabStop = false;
			this.grpAdjusterParam.Text = "Adjuster";
			// 
			// lblAdjusterType
			// 
			this.lblAdjusterType.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblAdjusterType.Location = new System.Drawing.Point(248, 40);
			this.lblAdjusterType.Name = "lblAdjusterType";
			this.lblAdjusterType.Size = new System.Drawing.Size(96, 16);
			this.lblAdjusterType.TabIndex = 7;
			this.lblAdjusterType.Text = "Limit";
			this.lblAdjusterType.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.lblAdjusterType.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblAdjusterType_MouseDown);
			// 
			// lblAdjuster
			// 
			this.lblAdjuster.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblAdjuster.Location = new System.Drawing.Point(248, 16);
			this.lblAdjuster.Name = "lblAdjuster";
			this.lblAdjuster.Size = new System.Drawing.Size(96, 16);
			this.lblAdjuster.TabIndex = 6;
			this.lblAdjuster.Text = "Adjuster";
			this.lblAdjuster.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lblCBias
			// 
			this.lblCBias.ForeColor = System.Drawing.Color.DimGray;
			this.lblCBias.Location = new System.Drawing.Point(176, 40);
			this.lblCBias.Name = "lblCBias";
			this.lblCBias.Size = new System.Drawing.Size(48, 16);
			this.lblCBias.TabIndex = 5;
			this.lblCBias.Text = "BIAS C";
			this.lblCBias.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblCBias.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCBias_MouseDown);
			// 
			// txtAdjLLimit
			// 
			this.txtAdjLLimit.BackColor = System.Drawing.Color.DimGray;
			this.txtAdjLLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAdjLLimit.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtAdjLLimit.Location = new System.Drawing.Point(128, 40);
			this.txtAdjLLimit.Name = "txtAdjLLimit";
			this.txtAdjLLimit.Size = new System.Drawing.Size(32, 19);
			this.txtAdjLLimit.TabIndex = 4;
			this.txtAdjLLimit.Text = "0.00";
			this.txtAdjLLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtAdjLLimit.TextChanged += new System.EventHandler(this.txtAdjLLimit_TextChanged);
			// 
			// lblDBias
			// 
			this.lblDBias.ForeColor = System.Drawing.Color.DimGray;
			this.lblDBias.Location = new System.Drawing.Point(56, 40);
			this.lblDBias.Name = "lblDBias";
			this.lblDBias.Size = new System.Drawing.Size(48, 16);
			this.lblDBias.TabIndex = 3;
			this.lblDBias.Text = "BIAS D";
			this.lblDBias.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblDBias.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDBias_MouseDown);
			// 
			// txtAdjULimit
			// 
			this.txtAdjULimit.BackColor = System.Drawing.Color.DimGray;
			this.txtAdjULimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAdjULimit.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.txtAdjULimit.Location = new System.Drawing.Point(8, 40);
			this.txtAdjULimit.Name = "txtAdjULimit";
			this.txtAdjULimit.Size = new System.Drawing.Size(32, 19);
			this.txtAdjULimit.TabIndex = 2;
			this.txtAdjULimit.Text = "1.00";
			this.txtAdjULimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtAdjULimit.TextChanged += new System.EventHandler(this.txtAdjULimit_TextChanged);
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.label8.Location = new System.Drawing.Point(128, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(96, 16);
			this.label8.TabIndex = 1;
			this.label8.Text = "Limit Lower";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.label7.Location = new System.Drawing.Point(8, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Limit Upper";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// grpSource
			// 
			this.grpSource.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.picSource});
			this.grpSource.ForeColor = System.Drawing.Color.Blue;
			this.grpSource.Location = new System.Drawing.Point(8, 168);
			this.grpSource.Name = "grpSource";
			this.grpSource.Size = new System.Drawing.Size(152, 160);
			this.grpSource.TabIndex = 10;
			this.grpSource.TabStop = false;
			this.grpSource.Text = "A Source";
			// 
			// picSource
			// 
			this.picSource.BackColor = System.Drawing.Color.Black;
			this.picSource.Location = new System.Drawing.Point(8, 16);
			this.picSource.Name = "picSource";
			this.picSource.Size = new System.Drawing.Size(136, 136);
			this.picSource.TabIndex = 0;
			this.picSource.TabStop = false;
			this.picSource.Paint += new System.Windows.Forms.PaintEventHandler(this.picSource_Paint);
			// 
			// grpBias
			// 
			this.grpBias.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.picBias});
			this.grpBias.ForeColor = System.Drawing.Color.Blue;
			this.grpBias.Location = new System.Drawing.Point(168, 168);
			this.grpBias.Name = "grpBias";
			this.grpBias.Size = new System.Drawing.Size(152, 160);
			this.grpBias.TabIndex = 11;
			this.grpBias.TabStop = false;
			this.grpBias.Text = "A BIAS";
			// 
			// picBias
			// 
			this.picBias.BackColor = System.Drawing.Color.Black;
			this.picBias.Location = new System.Drawing.Point(8, 16);
			this.picBias.Name = "picBias";
			this.picBias.Size = new System.Drawing.Size(136, 136);
			this.picBias.TabIndex = 1;
			this.picBias.TabStop = false;
			this.picBias.Paint += new System.Windows.Forms.PaintEventHandler(this.picBias_Paint);
			// 
			// grpFParam
			// 
			this.grpFParam.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblFAddBypass,
																					this.lblFAddThrough,
																					this.lblFAdd,
																					this.lblFAmpBypass,
																					this.lblFAmpThrough,
																					this.lblFAmp});
			this.grpFParam.ForeColor = System.Drawing.Color.Blue;
			this.grpFParam.Location = new System.Drawing.Point(288, 336);
			this.grpFParam.Name = "grpFParam";
			this.grpFParam.Size = new System.Drawing.Size(112, 112);
			this.grpFParam.TabIndex = 12;
			this.grpFParam.TabStop = false;
			this.grpFParam.Text = "F Param";
			// 
			// lblFAddBypass
			// 
			this.lblFAddBypass.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblFAddBypass.Location = new System.Drawing.Point(40, 88);
			this.lblFAddBypass.Name = "lblFAddBypass";
			this.lblFAddBypass.Size = new System.Drawing.Size(56, 16);
			this.lblFAddBypass.TabIndex = 5;
			this.lblFAddBypass.Text = "BYPASS";
			this.lblFAddBypass.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblFAddBypass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblFAddBypass_MouseDown);
			// 
			// lblFAddThrough
			// 
			this.lblFAddThrough.ForeColor = System.Drawing.Color.DimGray;
			this.lblFAddThrough.Location = new System.Drawing.Point(40, 64);
			this.lblFAddThrough.Name = "lblFAddThrough";
			this.lblFAddThrough.Size = new System.Drawing.Size(56, 16);
			this.lblFAddThrough.TabIndex = 4;
			this.lblFAddThrough.Text = "Through";
			this.lblFAddThrough.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblFAddThrough.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblFAddThrough_MouseDown);
			// 
			// lblFAdd
			// 
			this.lblFAdd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblFAdd.Location = new System.Drawing.Point(8, 64);
			this.lblFAdd.Name = "lblFAdd";
			this.lblFAdd.Size = new System.Drawing.Size(32, 16);
			this.lblFAdd.TabIndex = 3;
			this.lblFAdd.Text = "Add";
			this.lblFAdd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblFAmpBypass
			// 
			this.lblFAmpBypass.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblFAmpBypass.Location = new System.Drawing.Point(40, 40);
			this.lblFAmpBypass.Name = "lblFAmpBypass";
			this.lblFAmpBypass.Size = new System.Drawing.Size(56, 16);
			this.lblFAmpBypass.TabIndex = 2;
			this.lblFAmpBypass.Text = "BYPASS";
			this.lblFAmpBypass.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblFAmpBypass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblFAmpBypass_MouseDown);
			// 
			// lblFAmpThrough
			// 
			this.lblFAmpThrough.ForeColor = System.Drawing.Color.DimGray;
			this.lblFAmpThrough.Location = new System.Drawing.Point(40, 16);
			this.lblFAmpThrough.Name = "lblFAmpThrough";
			this.lblFAmpThrough.Size = new System.Drawing.Size(56, 16);
			this.lblFAmpThrough.TabIndex = 1;
			this.lblFAmpThrough.Text = "Through";
			this.lblFAmpThrough.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblFAmpThrough.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblFAmpThrough_MouseDown);
			// 
			// lblFAmp
			// 
			this.lblFAmp.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblFAmp.Location = new System.Drawing.Point(8, 16);
			this.lblFAmp.Name = "lblFAmp";
			this.lblFAmp.Size = new System.Drawing.Size(32, 16);
			this.lblFAmp.TabIndex = 0;
			this.lblFAmp.Text = "Amp";
			this.lblFAmp.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// grpGParam
			// 
			this.grpGParam.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblGAddBypass,
																					this.lblGAddThrough,
																					this.lblGAdd,
																					this.lblGAmpBypass,
																					this.lblGAmpThrough,
																					this.lblGAmp});
			this.grpGParam.ForeColor = System.Drawing.Color.Blue;
			this.grpGParam.Location = new System.Drawing.Point(408, 336);
			this.grpGParam.Name = "grpGParam";
			this.grpGParam.Size = new System.Drawing.Size(112, 112);
			this.grpGParam.TabIndex = 13;
			this.grpGParam.TabStop = false;
			this.grpGParam.Text = "G Param";
			// 
			// lblGAddBypass
			// 
			this.lblGAddBypass.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblGAddBypass.Location = new System.Drawing.Point(40, 88);
			this.lblGAddBypass.Name = "lblGAddBypass";
			this.lblGAddBypass.Size = new System.Drawing.Size(56, 16);
			this.lblGAddBypass.TabIndex = 5;
			this.lblGAddBypass.Text = "BYPASS";
			this.lblGAddBypass.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblGAddBypass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblGAddBypass_MouseDown);
			// 
			// lblGAddThrough
			// 
			this.lblGAddThrough.ForeColor = System.Drawing.Color.DimGray;
			this.lblGAddThrough.Location = new System.Drawing.Point(40, 64);
			this.lblGAddThrough.Name = "lblGAddThrough";
			this.lblGAddThrough.Size = new System.Drawing.Size(56, 16);
			this.lblGAddThrough.TabIndex = 4;
			this.lblGAddThrough.Text = "Through";
			this.lblGAddThrough.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblGAddThrough.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblGAddThrough_MouseDown);
			// 
			// lblGAdd
			// 
			this.lblGAdd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblGAdd.Location = new System.Drawing.Point(8, 64);
			this.lblGAdd.Name = "lblGAdd";
			this.lblGAdd.Size = new System.Drawing.Size(32, 16);
			this.lblGAdd.TabIndex = 3;
			this.lblGAdd.Text = "Add";
			this.lblGAdd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblGAmpBypass
			// 
			this.lblGAmpBypass.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblGAmpBypass.Location = new System.Drawing.Point(40, 40);
			this.lblGAmpBypass.Name = "lblGAmpBypass";
			this.lblGAmpBypass.Size = new System.Drawing.Size(56, 16);
			this.lblGAmpBypass.TabIndex = 2;
			this.lblGAmpBypass.Text = "BYPASS";
			this.lblGAmpBypass.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblGAmpBypass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblGAmpBypass_MouseDown);
			// 
			// lblGAmpThrough
			// 
			this.lblGAmpThrough.ForeColor = System.Drawing.Color.DimGray;
			this.lblGAmpThrough.Location = new System.Drawing.Point(40, 16);
			this.lblGAmpThrough.Name = "lblGAmpThrough";
			this.lblGAmpThrough.Size = new System.Drawing.Size(56, 16);
			this.lblGAmpThrough.TabIndex = 1;
			this.lblGAmpThrough.Text = "Through";
			this.lblGAmpThrough.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblGAmpThrough.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblGAmpThrough_MouseDown);
			// 
			// lblGAmp
			// 
			this.lblGAmp.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblGAmp.Location = new System.Drawing.Point(8, 16);
			this.lblGAmp.Name = "lblGAmp";
			this.lblGAmp.Size = new System.Drawing.Size(32, 16);
			this.lblGAmp.TabIndex = 0;
			this.lblGAmp.Text = "Amp";
			this.lblGAmp.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// grpHParam
			// 
			this.grpHParam.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblHAddBypass,
																					this.lblHAddThrough,
																					this.lblHAdd,
																					this.lblHAmpBypass,
																					this.lblHAmpThrough,
																					this.lblHAmp});
			this.grpHParam.ForeColor = System.Drawing.Color.Blue;
			this.grpHParam.Location = new System.Drawing.Point(528, 336);
			this.grpHParam.Name = "grpHParam";
			this.grpHParam.Size = new System.Drawing.Size(112, 112);
			this.grpHParam.TabIndex = 14;
			this.grpHParam.TabStop = false;
			this.grpHParam.Text = "H Param";
			// 
			// lblHAddBypass
			// 
			this.lblHAddBypass.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblHAddBypass.Location = new System.Drawing.Point(40, 88);
			this.lblHAddBypass.Name = "lblHAddBypass";
			this.lblHAddBypass.Size = new System.Drawing.Size(56, 16);
			this.lblHAddBypass.TabIndex = 5;
			this.lblHAddBypass.Text = "BYPASS";
			this.lblHAddBypass.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblHAddBypass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblHAddBypass_MouseDown);
			// 
			// lblHAddThrough
			// 
			this.lblHAddThrough.ForeColor = System.Drawing.Color.DimGray;
			this.lblHAddThrough.Location = new System.Drawing.Point(40, 64);
			this.lblHAddThrough.Name = "lblHAddThrough";
			this.lblHAddThrough.Size = new System.Drawing.Size(56, 16);
			this.lblHAddThrough.TabIndex = 4;
			this.lblHAddThrough.Text = "Through";
			this.lblHAddThrough.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblHAddThrough.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblHAddThrough_MouseDown);
			// 
			// lblHAdd
			// 
			this.lblHAdd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblHAdd.Location = new System.Drawing.Point(8, 64);
			this.lblHAdd.Name = "lblHAdd";
			this.lblHAdd.Size = new System.Drawing.Size(32, 16);
			this.lblHAdd.TabIndex = 3;
			this.lblHAdd.Text = "Add";
			this.lblHAdd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblHAmpBypass
			// 
			this.lblHAmpBypass.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblHAmpBypass.Location = new System.Drawing.Point(40, 40);
			this.lblHAmpBypass.Name = "lblHAmpBypass";
			this.lblHAmpBypass.Size = new System.Drawing.Size(56, 16);
			this.lblHAmpBypass.TabIndex = 2;
			this.lblHAmpBypass.Text = "BYPASS";
			this.lblHAmpBypass.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblHAmpBypass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblHAmpBypass_MouseDown);
			// 
			// lblHAmpThrough
			// 
			this.lblHAmpThrough.ForeColor = System.Drawing.Color.DimGray;
			this.lblHAmpThrough.Location = new System.Drawing.Point(40, 16);
			this.lblHAmpThrough.Name = "lblHAmpThrough";
			this.lblHAmpThrough.Size = new System.Drawing.Size(56, 16);
			this.lblHAmpThrough.TabIndex = 1;
			this.lblHAmpThrough.Text = "Through";
			this.lblHAmpThrough.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblHAmpThrough.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblHAmpThrough_MouseDown);
			// 
			// lblHAmp
			// 
			this.lblHAmp.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblHAmp.Location = new System.Drawing.Point(8, 16);
			this.lblHAmp.Name = "lblHAmp";
			this.lblHAmp.Size = new System.Drawing.Size(32, 16);
			this.lblHAmp.TabIndex = 0;
			this.lblHAmp.Text = "Amp";
			this.lblHAmp.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// grpIParam
			// 
			this.grpIParam.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblIAddBypass,
																					this.lblIAddThrough,
																					this.lblIAdd,
																					this.lblIAmpBypass,
																					this.lblIAmpThrough,
																					this.lblIAmp});
			this.grpIParam.ForeColor = System.Drawing.Color.Blue;
			this.grpIParam.Location = new System.Drawing.Point(648, 336);
			this.grpIParam.Name = "grpIParam";
			this.grpIParam.Size = new System.Drawing.Size(112, 112);
			this.grpIParam.TabIndex = 15;
			this.grpIParam.TabStop = false;
			this.grpIParam.Text = "I Param";
			// 
			// lblIAddBypass
			// 
			this.lblIAddBypass.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblIAddBypass.Location = new System.Drawing.Point(40, 88);
			this.lblIAddBypass.Name = "lblIAddBypass";
			this.lblIAddBypass.Size = new System.Drawing.Size(56, 16);
			this.lblIAddBypass.TabIndex = 5;
			this.lblIAddBypass.Text = "BYPASS";
			this.lblIAddBypass.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblIAddBypass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblIAddBypass_MouseDown);
			// 
			// lblIAddThrough
			// 
			this.lblIAddThrough.ForeColor = System.Drawing.Color.DimGray;
			this.lblIAddThrough.Location = new System.Drawing.Point(40, 64);
			this.lblIAddThrough.Name = "lblIAddThrough";
			this.lblIAddThrough.Size = new System.Drawing.Size(56, 16);
			this.lblIAddThrough.TabIndex = 4;
			this.lblIAddThrough.Text = "Through";
			this.lblIAddThrough.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblIAddThrough.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblIAddThrough_MouseDown);
			// 
			// lblIAdd
			// 
			this.lblIAdd.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblIAdd.Location = new System.Drawing.Point(8, 64);
			this.lblIAdd.Name = "lblIAdd";
			this.lblIAdd.Size = new System.Drawing.Size(32, 16);
			this.lblIAdd.TabIndex = 3;
			this.lblIAdd.Text = "Add";
			this.lblIAdd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblIAmpBypass
			// 
			this.lblIAmpBypass.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblIAmpBypass.Location = new System.Drawing.Point(40, 40);
			this.lblIAmpBypass.Name = "lblIAmpBypass";
			this.lblIAmpBypass.Size = new System.Drawing.Size(56, 16);
			this.lblIAmpBypass.TabIndex = 2;
			this.lblIAmpBypass.Text = "BYPASS";
			this.lblIAmpBypass.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblIAmpBypass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblIAmpBypass_MouseDown);
			// 
			// lblIAmpThrough
			// 
			this.lblIAmpThrough.ForeColor = System.Drawing.Color.DimGray;
			this.lblIAmpThrough.Location = new System.Drawing.Point(40, 16);
			this.lblIAmpThrough.Name = "lblIAmpThrough";
			this.lblIAmpThrough.Size = new System.Drawing.Size(56, 16);
			this.lblIAmpThrough.TabIndex = 1;
			this.lblIAmpThrough.Text = "Through";
			this.lblIAmpThrough.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblIAmpThrough.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblIAmpThrough_MouseDown);
			// 
			// lblIAmp
			// 
			this.lblIAmp.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblIAmp.Location = new System.Drawing.Point(8, 16);
			this.lblIAmp.Name = "lblIAmp";
			this.lblIAmp.Size = new System.Drawing.Size(32, 16);
			this.lblIAmp.TabIndex = 0;
			this.lblIAmp.Text = "Amp";
			this.lblIAmp.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblLoad
			// 
			this.lblLoad.BackColor = System.Drawing.Color.DimGray;
			this.lblLoad.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblLoad.Location = new System.Drawing.Point(96, 496);
			this.lblLoad.Name = "lblLoad";
			this.lblLoad.Size = new System.Drawing.Size(80, 24);
			this.lblLoad.TabIndex = 16;
			this.lblLoad.Text = "Load";
			this.lblLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblLoad.Click += new System.EventHandler(this.lblLoad_Click);
			// 
			// lblSave
			// 
			this.lblSave.BackColor = System.Drawing.Color.DimGray;
			this.lblSave.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblSave.Location = new System.Drawing.Point(184, 496);
			this.lblSave.Name = "lblSave";
			this.lblSave.Size = new System.Drawing.Size(80, 24);
			this.lblSave.TabIndex = 17;
			this.lblSave.Text = "Save";
			this.lblSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblSave.Click += new System.EventHandler(this.lblSave_Click);
			// 
			// lblRight1
			// 
			this.lblRight1.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblRight1.Location = new System.Drawing.Point(168, 448);
			this.lblRight1.Name = "lblRight1";
			this.lblRight1.Size = new System.Drawing.Size(216, 16);
			this.lblRight1.TabIndex = 18;
			this.lblRight1.Text = "Programmable Control Curve Editor";
			this.lblRight1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRight2
			// 
			this.lblRight2.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblRight2.Location = new System.Drawing.Point(168, 464);
			this.lblRight2.Name = "lblRight2";
			this.lblRight2.Size = new System.Drawing.Size(216, 16);
			this.lblRight2.TabIndex = 19;
			this.lblRight2.Text = "version 1.00 for Next MIDI .";
			this.lblRight2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNew
			// 
			this.lblNew.BackColor = System.Drawing.Color.DimGray;
			this.lblNew.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblNew.Location = new System.Drawing.Point(8, 496);
			this.lblNew.Name = "lblNew";
			this.lblNew.Size = new System.Drawing.Size(80, 24);
			this.lblNew.TabIndex = 20;
			this.lblNew.Text = "New";
			this.lblNew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblNew.Click += new System.EventHandler(this.lblNew_Click);
			// 
			// grpView
			// 
			this.grpView.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.lblViewTime,
																				  this.lblViewLimit});
			this.grpView.ForeColor = System.Drawing.Color.Blue;
			this.grpView.Location = new System.Drawing.Point(664, 264);
			this.grpView.Name = "grpView";
			this.grpView.Size = new System.Drawing.Size(96, 64);
			this.grpView.TabIndex = 21;
			this.grpView.TabStop = false;
			this.grpView.Text = "View";
			// 
			// lblViewTime
			// 
			this.lblViewTime.ForeColor = System.Drawing.Color.DimGray;
			this.lblViewTime.Location = new System.Drawing.Point(8, 40);
			this.lblViewTime.Name = "lblViewTime";
			this.lblViewTime.Size = new System.Drawing.Size(80, 16);
			this.lblViewTime.TabIndex = 1;
			this.lblViewTime.Text = "Time Control";
			this.lblViewTime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.lblViewTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblViewTime_MouseDown);
			// 
			// lblViewLimit
			// 
			this.lblViewLimit.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblViewLimit.Location = new System.Drawing.Point(8, 16);
			this.lblViewLimit.Name = "lblViewLimit";
			this.lblViewLimit.Size = new System.Drawing.Size(80, 16);
			this.lblViewLimit.TabIndex = 0;
			this.lblViewLimit.Text = "Limit";
			this.lblViewLimit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.lblViewLimit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblViewLimit_MouseDown);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.label1.Location = new System.Drawing.Point(168, 480);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(272, 16);
			this.label1.TabIndex = 22;
			this.label1.Text = "(C) 2006 Taro Example.　All rights reserved.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmPCCEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(768, 526);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grpView,
																		  this.lblNew,
																		  this.lblRight2,
																		  this.lblRight1,
																		  this.grpAdjusterParam,
																		  this.lblSave,
																		  this.lblLoad,
																		  this.grpIParam,
																		  this.grpHParam,
																		  this.grpGParam,
																		  this.grpFParam,
																		  this.grpBias,
																		  this.grpSource,
																		  this.grpFMParam,
																		  this.grpLFOParam,
																		  this.grpDParam,
																		  this.grpCParam,
																		  this.grpBParam,
																		  this.grpAParam,
																		  this.grpOutput,
																		  this.grpEParam,
																		  this.grpDiagram,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmPCCEditor";
			this.Text = "PCC Editor";
			this.grpDiagram.ResumeLayout(false);
			this.grpEParam.ResumeLayout(false);
			this.grpOutput.ResumeLayout(false);
			this.grpAParam.ResumeLayout(false);
			this.grpBParam.ResumeLayout(false);
			this.grpCParam.ResumeLayout(false);
			this.grpDParam.ResumeLayout(false);
			this.grpLFOParam.ResumeLayout(false);
			this.grpFMParam.ResumeLayout(false);
			this.grpAdjusterParam.ResumeLayout(false);
			this.grpSource.ResumeLayout(false);
			this.grpBias.ResumeLayout(false);
			this.grpFParam.ResumeLayout(false);
			this.grpGParam.ResumeLayout(false);
			this.grpHParam.ResumeLayout(false);
			this.grpIParam.ResumeLayout(false);
			this.grpView.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Runs the message loop on this thread until the form closes. STAThread is needed for
			// the file dialogs and the other COM-based parts of Windows Forms.
			Application.Run(new frmPCCEditor());
		}

		/// <summary>
		/// The diagram image is loaded from the data folder when the form is created.
		/// </summary>
		private Bitmap PCCDiagram = new Bitmap(Path.Combine(Application.StartupPath, "data", "system", "pcceditor.png"));

		/// <summary>
		/// This names the node shown in the three preview panels. Its values must match the case
		/// labels used in the paint handlers.
		/// </summary>
		private string CurveMonitor = "A";

		/// <summary>
		/// Source names are passed to PCCMath by name on every refresh, and the Source labels step
		/// through them by PCCMath's index. They are saved as strings, so a file refers to its
		/// sources by name rather than by position.
		/// </summary>
		private string ASource = "Line";
		private string BSource = "Line";
		private string CSource = "Line";
		private string DSource = "Line";

		/// <summary>
		/// Amp levels multiply each raw source sample before the shift is added. The text handlers
		/// clamp them to [-8, 8].
		/// </summary>
		private double AAmpLevel = 1.0;
		private double BAmpLevel = 1.0;
		private double CAmpLevel = 1.0;
		private double DAmpLevel = 1.0;

		/// <summary>
		/// Shifts are added after scaling. The handlers clamp them to [-1, 1].
		/// </summary>
		private double AShift = 0.0;
		private double BShift = 0.0;
		private double CShift = 0.0;
		private double DShift = 0.0;

		/// <summary>
		/// Per-oscillator adjuster limits, passed to Adjuster as its upper and lower arguments. The
		/// handlers clamp each one to [-1, 1] on its own.
		/// </summary>
		private double AULimit = 1.0;
		private double ALLimit = -0.5;
		private double BULimit = 1.0;
		private double BLLimit = -0.5;
		private double CULimit = 1.0;
		private double CLLimit = -0.5;
		private double DULimit = 1.0;
		private double DLLimit = -0.5;

		/// <summary>
		/// Time window over which each source is sampled. The handlers keep both ends within [0,
		/// 1].
		/// </summary>
		private double ATimeStart = 0.0;
		private double BTimeStart = 0.0;
		private double CTimeStart = 0.0;
		private double DTimeStart = 0.0;
		private double ATimeEnd = 1.0;
		private double BTimeEnd = 1.0;
		private double CTimeEnd = 1.0;
		private double DTimeEnd = 1.0;

		/// <summary>
		/// LFO sweep in degrees. The defaults 0 and 360 match the designer text of the two boxes.
		/// </summary>
		private double SineStart = 0.0;
		private double SineEnd = 360.0;

		/// <summary>
		/// Per-oscillator adjuster type, cycled through 0, 1 and 2. It is used both as Adjuster's
		/// last argument and as an index into FlagNames for the label text.
		/// </summary>
		private int AAType = 0;
		private int BAType = 0;
		private int CAType = 0;
		private int DAType = 0;

		/// <summary>
		/// Final adjuster settings. The two bias flags replace the fixed limits with the D and C
		/// curves.
		/// </summary>
		private double AdjusterULimit = 1.0;
		private double AdjusterLLimit = 0.0;
		private int AdjusterType = 0;
		private bool AdjusterUseDBias = false;
		private bool AdjusterUseCBias = false;

		/// <summary>
		/// Sampled curves of 33 points each, overwritten in full by every ViewRefresh. The pXS
		/// arrays hold raw source samples, and the others hold node outputs that the paint handlers
		/// read.
		/// </summary>
		private double[] pAS = new double[33];
		private double[] pBS = new double[33];
		private double[] pCS = new double[33];
		private double[] pDS = new double[33];
		private double[] pA = new double[33];
		private double[] pB = new double[33];
		private double[] pC = new double[33];
		private double[] pD = new double[33];
		private double[] pE = new double[33];
		private double[] pF = new double[33];
		private double[] pG = new double[33];
		private double[] pH = new double[33];
		private double[] pI = new double[33];
		private double[] pLFO = new double[33];
		private double[] pFM = new double[33];
		private double[] pAdjuster = new double[33];

		/// <summary>
		/// Node switches. Each Amp flag multiplies a node by its second input and each Add flag
		/// adds that input. With both flags off, the first input passes through unchanged.
		/// </summary>
		private bool EAmp = false;
		private bool EAdd = false;
		private bool FAmp = false;
		private bool FAdd = false;
		private bool GAmp = false;
		private bool GAdd = false;
		private bool HAmp = false;
		private bool HAdd = false;
		private bool IAmp = false;
		private bool IAdd = false;
		private bool FM = false;

		/// <summary>
		/// True while the settings differ from the last save, load or reset. New and Load ask
		/// whether to save while it is set.
		/// </summary>
		private bool Edited = false;

		private void ViewRefresh()
		{
			// This is set before any redraw because every edit path ends here. Callers that only
			// load or reset state clear the flag again after calling this.
			Edited = true;
			// Each curve is sampled at 33 points, i = 0..32, so every array here must hold 33
			// entries. Sample time runs linearly from TimeStart at i = 0 to TimeEnd at i = 32. For
			// example, with Start 0.25 and End 0.75, i = 16 gives 0.75*16/32 + 0.25*16/32 = 0.5.
			for(int i = 0; i <= 32; i++)
			{
				// At i = 0 all the weight is on TimeStart, and at i = 32 all of it is on TimeEnd.
				// With the defaults 0 and 1, sample i is taken at time i/32, so sample 8 is read
				// at 0.25.
				pAS[i] = PCCMath.GetPCCLevel(ASource, ATimeEnd * i / 32.0 + ATimeStart * (32 - i) / 32.0);
				pBS[i] = PCCMath.GetPCCLevel(BSource, BTimeEnd * i / 32.0 + BTimeStart * (32 - i) / 32.0);
				pCS[i] = PCCMath.GetPCCLevel(CSource, CTimeEnd * i / 32.0 + CTimeStart * (32 - i) / 32.0);
				// D's raw source is kept separately in pDS because only the Source panel shows it.
				// The FM stage uses D's adjusted output pD instead.
				pDS[i] = PCCMath.GetPCCLevel(DSource, DTimeEnd * i / 32.0 + DTimeStart * (32 - i) / 32.0);
				// The node output is the source scaled by AmpLevel, offset by Shift, then passed
				// through the per-oscillator adjuster with its own limits and type. For example,
				// Amp 2.0, Shift -0.5 and a source of 0.4 give 0.3 before the adjuster.
				pA[i] = PCCMath.PCCMathI.Adjuster(AShift + AAmpLevel * pAS[i], AULimit, ALLimit, AAType);
				pB[i] = PCCMath.PCCMathI.Adjuster(BShift + BAmpLevel * pBS[i], BULimit, BLLimit, BAType);
				pC[i] = PCCMath.PCCMathI.Adjuster(CShift + CAmpLevel * pCS[i], CULimit, CLLimit, CAType);
				pD[i] = PCCMath.PCCMathI.Adjuster(DShift + DAmpLevel * pDS[i], DULimit, DLLimit, DAType);
				// SineStart and SineEnd are in degrees and are converted to radians here. The
				// defaults 0..360 draw one full sine cycle across the 33 samples.
				pLFO[i] = Math.Sin(Math.PI * (SineStart + (SineEnd - SineStart) * i / 32.0) / 180.0);
			}
			// This pass needs the complete pD, pC and pLFO arrays from the first pass. It must not
			// be merged into that loop, because FM at sample i reads pD[i] only after the first
			// loop has written it.
			for(int i = 0; i <= 32; i++)
			{
				// With FM on, D's output is first passed through the adjuster with limits 1 and 0
				// at type 0. The result is used as the time at which A's source is sampled, and
				// A's amp, shift and adjuster are then applied again. With FM off, the node is
				// just A's output.
				if(FM == true)pFM[i] = PCCMath.PCCMathI.Adjuster(AShift + AAmpLevel * PCCMath.GetPCCLevel(ASource, PCCMath.PCCMathI.Adjuster(pD[i], 1, 0, 0)), AULimit, ALLimit, AAType);
				else pFM[i] = pA[i];
				// The Amp switch multiplies by the input, and the Add switch adds the input on
				// top. With both switches on, the output is x*y + y. With both off, the node
				// passes its own input unchanged.
				if(IAmp == true)pI[i] = pLFO[i] * pC[i];
				else pI[i] = pLFO[i];
				if(IAdd == true)pI[i] += pC[i];
			}
			// E mixes the FM stage with I, and H mixes B with I, so both rely on the pass above
			// having finished.
			for(int i = 0; i <= 32; i++)
			{
				if(EAmp == true)pE[i] = pFM[i] * pI[i];
				else pE[i] = pFM[i];
				if(EAdd == true)pE[i] += pI[i];
				if(HAmp == true)pH[i] = pB[i] * pI[i];
				else pH[i] = pB[i];
				if(HAdd == true)pH[i] += pI[i];
			}
			// F mixes E with H, and G mixes F with I. The final adjuster then bounds G, so this
			// pass has to come last.
			for(int i = 0; i <= 32; i++)
			{
				// With F Amp and F Add both on, an E value of 0.5 and an H value of 0.2 give 0.5 *
				// 0.2 + 0.2 = 0.3.
				if(FAmp == true)pF[i] = pE[i] * pH[i];
				else pF[i] = pE[i];
				if(FAdd == true)pF[i] += pH[i];
				if(GAmp == true)pG[i] = pF[i] * pI[i];
				else pG[i] = pF[i];
				if(GAdd == true)pG[i] += pI[i];
				// The BIAS D and BIAS C switches replace the fixed upper and lower limits with the
				// D and C curves point by point. D is always the upper limit and C is always the
				// lower limit.
				if(AdjusterUseCBias == true && AdjusterUseDBias == true) pAdjuster[i] = PCCMath.PCCMathI.Adjuster(pG[i], pD[i], pC[i], AdjusterType);
				else if(AdjusterUseCBias == true && AdjusterUseDBias == false) pAdjuster[i] = PCCMath.PCCMathI.Adjuster(pG[i], AdjusterULimit, pC[i], AdjusterType);
				else if(AdjusterUseCBias == false && AdjusterUseDBias == true) pAdjuster[i] = PCCMath.PCCMathI.Adjuster(pG[i], pD[i], AdjusterLLimit, AdjusterType);
				else pAdjuster[i] = PCCMath.PCCMathI.Adjuster(pG[i], AdjusterULimit, AdjusterLLimit, AdjusterType);
			}
			// picDiagram is not repainted here because its image does not depend on the curve
			// data.
			picSource.Refresh();
			// Refresh repaints each panel at once, so the panels show the arrays that were just
			// computed.
			picBias.Refresh();
			picOutput.Refresh();
		}

		/// <summary>
		/// Asks for a path and writes every setting in one fixed order. It does not check whether
		/// anything changed.
		/// </summary>
		private void SaveDataAs()
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Title = "PCC Editor - [PCCデータの保存]";
			sfd.Filter = "PCC拡張ファイル(*.pcc)|*.pcc";
			// Cancelling returns before any file is opened or written.
			if(sfd.ShowDialog() != DialogResult.OK) return;
			// The stream is opened with FileMode.Create, so an existing file is overwritten in
			// full.
			FileStream fs = new FileStream(sfd.FileName, FileMode.Create);
			// A BinaryWriter created on a stream without an encoding uses UTF-8 for its
			// length-prefixed strings.
			BinaryWriter bw = new BinaryWriter(fs);
			// BinaryWriter writes strings with a length prefix and writes the int, double and bool
			// values in fixed sizes. The field order below is the file layout and must match the
			// version 1 branch of LoadData exactly.
			bw.Write("NMPCC");
			// This is the format version that LoadData switches on. Changing the layout needs a
			// new number and a matching case in LoadData.
			bw.Write(1);
			// The four source names come first, as strings.
			bw.Write(ASource);
			bw.Write(BSource);
			bw.Write(CSource);
			bw.Write(DSource);
			// Values are grouped by field across A to D rather than oscillator by oscillator. Each
			// double takes eight bytes.
			bw.Write(AAmpLevel);
			bw.Write(BAmpLevel);
			bw.Write(CAmpLevel);
			bw.Write(DAmpLevel);
			bw.Write(AShift);
			bw.Write(BShift);
			bw.Write(CShift);
			bw.Write(DShift);
			// Adjuster types are written as four-byte ints between the shifts and the upper
			// limits.
			bw.Write(AAType);
			bw.Write(BAType);
			bw.Write(CAType);
			bw.Write(DAType);
			// Upper limits are written before lower limits, and LoadData reads them in that same
			// order.
			bw.Write(AULimit);
			bw.Write(BULimit);
			bw.Write(CULimit);
			bw.Write(DULimit);
			bw.Write(ALLimit);
			bw.Write(BLLimit);
			bw.Write(CLLimit);
			bw.Write(DLLimit);
			bw.Write(ATimeStart);
			bw.Write(BTimeStart);
			bw.Write(CTimeStart);
			bw.Write(DTimeStart);
			bw.Write(ATimeEnd);
			bw.Write(BTimeEnd);
			bw.Write(CTimeEnd);
			bw.Write(DTimeEnd);
			// Ten one-byte bools follow, for nodes E to I, with each node's Amp flag written
			// before its Add flag.
			bw.Write(EAmp);
			bw.Write(EAdd);
			bw.Write(FAmp);
			bw.Write(FAdd);
			bw.Write(GAmp);
			bw.Write(GAdd);
			bw.Write(HAmp);
			bw.Write(HAdd);
			bw.Write(IAmp);
			bw.Write(IAdd);
			// The LFO range and the FM flag follow the node switches. The final adjuster settings
			// close the file, with the D bias flag written before the C bias flag.
			bw.Write(SineStart);
			bw.Write(SineEnd);
			bw.Write(FM);
			bw.Write(AdjusterULimit);
			bw.Write(AdjusterLLimit);
			bw.Write(AdjusterType);
			bw.Write(AdjusterUseDBias);
			bw.Write(AdjusterUseCBias);
			// Closing the writer flushes it and closes the file stream.
			bw.Close();
			// The flag is cleared only after a completed write. If the dialog is cancelled, the
			// method returns early and the flag stays set.
			Edited = false;
		}

		/// <summary>
		/// Asks for a file, checks its tag and version, then reads the fields in the order
		/// SaveDataAs writes them and copies each one into its control.
		/// </summary>
		private void LoadData()
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Title = "PCC Editor - [PCCデータの読み込み]";
			ofd.Filter = "PCC拡張ファイル(*.pcc)|*.pcc";
			// Cancelling the dialog leaves every setting and the Edited flag as they were.
			if(ofd.ShowDialog() != DialogResult.OK) return;
			// The file is opened read-only and must already exist.
			FileStream fs = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(fs);
			// A file whose first string is not the "NMPCC" tag is rejected with a message, and no
			// fields are read from it.
			if(br.ReadString() == "NMPCC")
			{
				// The version is a four-byte int that follows the tag string.
				int Version = br.ReadInt32();
				// Only version 1 is read. Any other version number leaves the current settings
				// untouched, but the refresh and flag reset below still run.
				switch(Version)
				{
					case 1:
					{
						// Source names are taken as stored. They are not checked against PCCMath's
						// list here.
						ASource = br.ReadString();
						BSource = br.ReadString();
						CSource = br.ReadString();
						DSource = br.ReadString();
						// Setting the text boxes fires their TextChanged handlers. Those handlers
						// parse the text back, clamp it and call ViewRefresh, which marks the data
						// as edited.
						lblASourceParam.Text = ASource;
						lblBSourceParam.Text = BSource;
						lblCSourceParam.Text = CSource;
						lblDSourceParam.Text = DSource;
						// Each text assignment below reruns a full ViewRefresh while the fields
						// read later still hold old values. Those mixed results are replaced by
						// the final refresh. A stored value outside a handler's range ends up
						// clamped: an amp of 9.5 shows as 9.5 in the box, but the field becomes
						// 8.0.
						AAmpLevel = br.ReadDouble();
						BAmpLevel = br.ReadDouble();
						CAmpLevel = br.ReadDouble();
						DAmpLevel = br.ReadDouble();
						txtAAmpLevel.Text = AAmpLevel.ToString();
						txtBAmpLevel.Text = BAmpLevel.ToString();
						txtCAmpLevel.Text = CAmpLevel.ToString();
						txtDAmpLevel.Text = DAmpLevel.ToString();
						AShift = br.ReadDouble();
						BShift = br.ReadDouble();
						CShift = br.ReadDouble();
						DShift = br.ReadDouble();
						txtAShift.Text = AShift.ToString();
						txtBShift.Text = BShift.ToString();
						txtCShift.Text = CShift.ToString();
						txtDShift.Text = DShift.ToString();
						// The types are read as ints before their labels are updated from
						// FlagNames.
						AAType = br.ReadInt32();
						BAType = br.ReadInt32();
						CAType = br.ReadInt32();
						DAType = br.ReadInt32();
						// The type read from the file is used directly as an index into FlagNames.
						lblAAdjusterParam.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[AAType];
						lblBAdjusterParam.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[BAType];
						lblCAdjusterParam.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[CAType];
						lblDAdjusterParam.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[DAType];
						// Upper limits follow the types, and lower limits come next, matching the
						// write order.
						AULimit = br.ReadDouble();
						BULimit = br.ReadDouble();
						CULimit = br.ReadDouble();
						DULimit = br.ReadDouble();
						txtAULimit.Text = AULimit.ToString();
						txtBULimit.Text = BULimit.ToString();
						txtCULimit.Text = CULimit.ToString();
						txtDULimit.Text = DULimit.ToString();
						ALLimit = br.ReadDouble();
						BLLimit = br.ReadDouble();
						CLLimit = br.ReadDouble();
						DLLimit = br.ReadDouble();
						txtALLimit.Text = ALLimit.ToString();
						txtBLLimit.Text = BLLimit.ToString();
						txtCLLimit.Text = CLLimit.ToString();
						txtDLLimit.Text = DLLimit.ToString();
						// The time boxes may be hidden at this point. Their TextChanged handlers
						// still fire and update the fields.
						ATimeStart = br.ReadDouble();
						BTimeStart = br.ReadDouble();
						CTimeStart = br.ReadDouble();
						DTimeStart = br.ReadDouble();
						txtATimeStart.Text = ATimeStart.ToString();
						txtBTimeStart.Text = BTimeStart.ToString();
						txtCTimeStart.Text = CTimeStart.ToString();
						txtDTimeStart.Text = DTimeStart.ToString();
						ATimeEnd = br.ReadDouble();
						BTimeEnd = br.ReadDouble();
						CTimeEnd = br.ReadDouble();
						DTimeEnd = br.ReadDouble();
						txtATimeEnd.Text = ATimeEnd.ToString();
						txtBTimeEnd.Text = BTimeEnd.ToString();
						txtCTimeEnd.Text = CTimeEnd.ToString();
						txtDTimeEnd.Text = DTimeEnd.ToString();
						// The ten switch flags are read here. The label colours below are set
						// directly because no handler sets them when a flag changes.
						EAmp = br.ReadBoolean();
						EAdd = br.ReadBoolean();
						FAmp = br.ReadBoolean();
						FAdd = br.ReadBoolean();
						GAmp = br.ReadBoolean();
						GAdd = br.ReadBoolean();
						HAmp = br.ReadBoolean();
						HAdd = br.ReadBoolean();
						IAmp = br.ReadBoolean();
						IAdd = br.ReadBoolean();
						// A node whose flag is on shows "Through" highlighted and "BYPASS" dimmed.
						// A node whose flag is off shows the reverse.
						if(EAmp == true)
						{
							lblEAmpThrough.ForeColor = Color.DeepSkyBlue;
							lblEAmpBypass.ForeColor = Color.DimGray;
						}
						else
						{
							lblEAmpThrough.ForeColor = Color.DimGray;
							lblEAmpBypass.ForeColor = Color.DeepSkyBlue;
						}
						if(EAdd == true)
						{
							lblEAddThrough.ForeColor = Color.DeepSkyBlue;
							lblEAddBypass.ForeColor = Color.DimGray;
						}
						else
						{
							lblEAddThrough.ForeColor = Color.DimGray;
							lblEAddBypass.ForeColor = Color.DeepSkyBlue;
						}
						if(FAmp == true)
						{
							lblFAmpThrough.ForeColor = Color.DeepSkyBlue;
							lblFAmpBypass.ForeColor = Color.DimGray;
						}
						else
						{
							lblFAmpThrough.ForeColor = Color.DimGray;
							lblFAmpBypass.ForeColor = Color.DeepSkyBlue;
						}
						if(FAdd == true)
						{
							lblFAddThrough.ForeColor = Color.DeepSkyBlue;
							lblFAddBypass.ForeColor = Color.DimGray;
						}
						else
						{
							lblFAddThrough.ForeColor = Color.DimGray;
							lblFAddBypass.ForeColor = Color.DeepSkyBlue;
						}
						if(GAmp == true)
						{
							lblGAmpThrough.ForeColor = Color.DeepSkyBlue;
							lblGAmpBypass.ForeColor = Color.DimGray;
						}
						else
						{
							lblGAmpThrough.ForeColor = Color.DimGray;
							lblGAmpBypass.ForeColor = Color.DeepSkyBlue;
						}
						if(GAdd == true)
						{
							lblGAddThrough.ForeColor = Color.DeepSkyBlue;
							lblGAddBypass.ForeColor = Color.DimGray;
						}
						else
						{
							lblGAddThrough.ForeColor = Color.DimGray;
							lblGAddBypass.ForeColor = Color.DeepSkyBlue;
						}
						if(HAmp == true)
						{
							lblHAmpThrough.ForeColor = Color.DeepSkyBlue;
							lblHAmpBypass.ForeColor = Color.DimGray;
						}
						else
						{
							lblHAmpThrough.ForeColor = Color.DimGray;
							lblHAmpBypass.ForeColor = Color.DeepSkyBlue;
						}
						if(HAdd == true)
						{
							lblHAddThrough.ForeColor = Color.DeepSkyBlue;
							lblHAddBypass.ForeColor = Color.DimGray;
						}
						else
						{
							lblHAddThrough.ForeColor = Color.DimGray;
							lblHAddBypass.ForeColor = Color.DeepSkyBlue;
						}
						if(IAmp == true)
						{
							lblIAmpThrough.ForeColor = Color.DeepSkyBlue;
							lblIAmpBypass.ForeColor = Color.DimGray;
						}
						else
						{
							lblIAmpThrough.ForeColor = Color.DimGray;
							lblIAmpBypass.ForeColor = Color.DeepSkyBlue;
						}
						if(IAdd == true)
						{
							lblIAddThrough.ForeColor = Color.DeepSkyBlue;
							lblIAddBypass.ForeColor = Color.DimGray;
						}
						else
						{
							lblIAddThrough.ForeColor = Color.DimGray;
							lblIAddBypass.ForeColor = Color.DeepSkyBlue;
						}
						// The sine bounds are parsed back and clamped to ±36000 by their handlers.
						SineStart = br.ReadDouble();
						SineEnd = br.ReadDouble();
						txtLFOSineStart.Text = SineStart.ToString();
						txtLFOSineEnd.Text = SineEnd.ToString();
						// The FM flag comes next, followed by the colours of its two labels.
						FM = br.ReadBoolean();
						if(FM == true)
						{
							lblFMThrough.ForeColor = Color.DeepSkyBlue;
							lblFMBypass.ForeColor = Color.DimGray;
						}
						else
						{
							lblFMThrough.ForeColor = Color.DimGray;
							lblFMBypass.ForeColor = Color.DeepSkyBlue;
						}
						// The final adjuster limits come next, followed by its type and the two
						// bias flags in write order.
						AdjusterULimit = br.ReadDouble();
						AdjusterLLimit = br.ReadDouble();
						txtAdjULimit.Text = AdjusterULimit.ToString();
						txtAdjLLimit.Text = AdjusterLLimit.ToString();
						AdjusterType = br.ReadInt32();
						lblAdjusterType.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[AdjusterType];
						AdjusterUseDBias = br.ReadBoolean();
						AdjusterUseCBias = br.ReadBoolean();
						if(AdjusterUseDBias == true)
						{
							lblDBias.ForeColor = Color.DeepSkyBlue;
						}
						else
						{
							lblDBias.ForeColor = Color.DimGray;
						}
						if(AdjusterUseCBias == true)
						{
							lblCBias.ForeColor = Color.DeepSkyBlue;
						}
						else
						{
							lblCBias.ForeColor = Color.DimGray;
						}
						break;
					}
				}
			}
			else
			{
				// The stream is still closed below after this message is shown.
				MessageBox.Show("NMPCCフォーマットではありません。", "PCC Editor - [読み込みエラー]", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Closing the reader also closes the underlying file stream.
			br.Close();
			// This recomputes the curves from the loaded values. Edited is then cleared because
			// the text box assignments above have already set it.
			ViewRefresh();
			// This lets pending repaint and TextChanged messages run before the flag is cleared.
			Application.DoEvents();
			Edited = false;
		}

		/// <summary>
		/// This restores every setting to the same defaults as the field initializers and the
		/// designer text. It refreshes once and then clears Edited, because the text assignments
		/// above each trigger ViewRefresh.
		/// </summary>
		private void DataReset()
		{
			// Fields are set first and their controls after. The text assignments then fire
			// handlers that parse the same default values back.
			ASource = "Line";
			BSource = "Line";
			CSource = "Line";
			DSource = "Line";
			lblASourceParam.Text = "Line";
			lblBSourceParam.Text = "Line";
			lblCSourceParam.Text = "Line";
			lblDSourceParam.Text = "Line";
			AAmpLevel = 1.00;
			BAmpLevel = 1.00;
			CAmpLevel = 1.00;
			DAmpLevel = 1.00;
			txtAAmpLevel.Text = "1.00";
			txtBAmpLevel.Text = "1.00";
			txtCAmpLevel.Text = "1.00";
			txtDAmpLevel.Text = "1.00";
			AShift = 0.00;
			BShift = 0.00;
			CShift = 0.00;
			DShift = 0.00;
			txtAShift.Text = "0.00";
			txtBShift.Text = "0.00";
			txtCShift.Text = "0.00";
			txtDShift.Text = "0.00";
			AAType = 0;
			BAType = 0;
			CAType = 0;
			DAType = 0;
			// Index 0 is the default type, so FlagNames needs at least one entry.
			lblAAdjusterParam.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[0];
			lblBAdjusterParam.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[0];
			lblCAdjusterParam.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[0];
			lblDAdjusterParam.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[0];
			AULimit = 1.00;
			BULimit = 1.00;
			CULimit = 1.00;
			DULimit = 1.00;
			txtAULimit.Text = "1.00";
			txtBULimit.Text = "1.00";
			txtCULimit.Text = "1.00";
			txtDULimit.Text = "1.00";
			ALLimit = -0.50;
			BLLimit = -0.50;
			CLLimit = -0.50;
			DLLimit = -0.50;
			txtALLimit.Text = "-0.50";
			txtBLLimit.Text = "-0.50";
			txtCLLimit.Text = "-0.50";
			txtDLLimit.Text = "-0.50";
			ATimeStart = 0.00;
			BTimeStart = 0.00;
			CTimeStart = 0.00;
			DTimeStart = 0.00;
			txtATimeStart.Text = "0.00";
			txtBTimeStart.Text = "0.00";
			txtCTimeStart.Text = "0.00";
			txtDTimeStart.Text = "0.00";
			ATimeEnd = 1.00;
			BTimeEnd = 1.00;
			CTimeEnd = 1.00;
			DTimeEnd = 1.00;
			txtATimeEnd.Text = "1.00";
			txtBTimeEnd.Text = "1.00";
			txtCTimeEnd.Text = "1.00";
			txtDTimeEnd.Text = "1.00";
			EAmp = false;
			EAdd = false;
			FAmp = false;
			FAdd = false;
			GAmp = false;
			GAdd = false;
			HAmp = false;
			HAdd = false;
			IAmp = false;
			IAdd = false;
			// These are colour changes only. The switch labels fire no refresh here.
			lblEAmpThrough.ForeColor = Color.DimGray;
			lblFAmpThrough.ForeColor = Color.DimGray;
			lblGAmpThrough.ForeColor = Color.DimGray;
			lblHAmpThrough.ForeColor = Color.DimGray;
			lblIAmpThrough.ForeColor = Color.DimGray;
			lblEAmpBypass.ForeColor = Color.DeepSkyBlue;
			lblFAmpBypass.ForeColor = Color.DeepSkyBlue;
			lblGAmpBypass.ForeColor = Color.DeepSkyBlue;
			lblHAmpBypass.ForeColor = Color.DeepSkyBlue;
			lblIAmpBypass.ForeColor = Color.DeepSkyBlue;
			lblEAddThrough.ForeColor = Color.DimGray;
			lblFAddThrough.ForeColor = Color.DimGray;
			lblGAddThrough.ForeColor = Color.DimGray;
			lblHAddThrough.ForeColor = Color.DimGray;
			lblIAddThrough.ForeColor = Color.DimGray;
			lblEAddBypass.ForeColor = Color.DeepSkyBlue;
			lblFAddBypass.ForeColor = Color.DeepSkyBlue;
			lblGAddBypass.ForeColor = Color.DeepSkyBlue;
			lblHAddBypass.ForeColor = Color.DeepSkyBlue;
			lblIAddBypass.ForeColor = Color.DeepSkyBlue;
			SineStart = 0;
			SineEnd = 360;
			txtLFOSineStart.Text = "0";
			txtLFOSineEnd.Text = "360";
			FM = false;
			lblFMThrough.ForeColor = Color.DimGray;
			lblFMBypass.ForeColor = Color.DeepSkyBlue;
			// The final adjuster's default lower limit is 0, unlike the per-oscillator default of
			// -0.5.
			AdjusterULimit = 1;
			AdjusterLLimit = 0;
			txtAdjULimit.Text = "1.00";
			txtAdjLLimit.Text = "0.00";
			AdjusterType = 0;
			lblAdjusterType.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[0];
			AdjusterUseDBias = false;
			AdjusterUseCBias = false;
			lblDBias.ForeColor = Color.DimGray;
			lblCBias.ForeColor = Color.DimGray;
			ViewRefresh();
			Edited = false;
		}

		/// <summary>
		/// Only the left button selects a node, and other buttons do nothing.
		/// </summary>
		private void picDiagram_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				// The diagram image is treated as a grid of 37x27 pixel cells. The cell column and
				// row pick which node the three preview panels show. For example, a click at (80,
				// 30) gives cell (2, 1), which is node E.
				int i = (int)(e.X / 37);
				int j = (int)(e.Y / 27);
				if(i == 0 && j == 1)
				{
					grpSource.Text = "A Source";
					grpBias.Text = "A BIAS";
					grpOutput.Text = "A Output";
					// The group box captions change with CurveMonitor so that the panel titles
					// name the node being shown.
					CurveMonitor = "A";
				}
				else if(i == 0 && j == 2)
				{
					grpSource.Text = "B Source";
					grpBias.Text = "B BIAS";
					grpOutput.Text = "B Output";
					CurveMonitor = "B";
				}
				else if(i == 0 && j == 4)
				{
					grpSource.Text = "C Source";
					grpBias.Text = "C BIAS";
					grpOutput.Text = "C Output";
					CurveMonitor = "C";
				}
				else if(i == 0 && j == 0)
				{
					grpSource.Text = "D Source";
					grpBias.Text = "D BIAS";
					grpOutput.Text = "D Output";
					CurveMonitor = "D";
				}
				else if(i == 2 && j == 1)
				{
					grpSource.Text = "E Source";
					grpBias.Text = "E BIAS";
					grpOutput.Text = "E Output";
					CurveMonitor = "E";
				}
				else if(i == 4 && j == 1)
				{
					grpSource.Text = "F Source";
					grpBias.Text = "F BIAS";
					grpOutput.Text = "F Output";
					CurveMonitor = "F";
				}
				else if(i == 5 && j == 1)
				{
					grpSource.Text = "G Source";
					grpBias.Text = "G BIAS";
					grpOutput.Text = "G Output";
					CurveMonitor = "G";
				}
				else if(i == 3 && j == 2)
				{
					grpSource.Text = "H Source";
					grpBias.Text = "H BIAS";
					grpOutput.Text = "H Output";
					CurveMonitor = "H";
				}
				else if(i == 1 && j == 3)
				{
					grpSource.Text = "I Source";
					grpBias.Text = "I BIAS";
					grpOutput.Text = "I Output";
					CurveMonitor = "I";
				}
				else if(i == 0 && j == 3)
				{
					grpSource.Text = "LFO Source";
					grpBias.Text = "LFO BIAS";
					grpOutput.Text = "LFO Output";
					CurveMonitor = "LFO";
				}
				else if(i == 1 && j == 1)
				{
					grpSource.Text = "FM Source";
					grpBias.Text = "FM BIAS";
					grpOutput.Text = "FM Output";
					CurveMonitor = "FM";
				}
				else if(i == 6 && j == 1)
				{
					grpSource.Text = "Adjuster Source";
					grpBias.Text = "Adjuster BIAS";
					grpOutput.Text = "Adjuster Output";
					CurveMonitor = "Adjuster";
				}
				// This refresh also runs when the click misses every node, and it marks the data
				// as edited.
				ViewRefresh();
			}
		}

		/// <summary>
		/// The system calls this whenever the box needs drawing. The bitmap is the one loaded when
		/// the form was created.
		/// </summary>
		private void picDiagram_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The bitmap is drawn at its own pixel size, so it is not fitted to the 296x136 box.
			e.Graphics.DrawImageUnscaled(PCCDiagram, 0, 0);
		}
		
		/// <summary>
		/// This panel shows the main input of the selected node. For A-D it is the raw source
		/// before amp, shift and adjuster are applied. The E-G entries show the node upstream of
		/// each.
		/// </summary>
		private void picSource_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The shape is drawn twice: first in DimGray, offset one pixel right and down as a
			// shadow, then in DeepSkyBlue on top.
			e.Graphics.DrawLine(Pens.DimGray, 5, 4, 5, 132);
			// The axes are a vertical line at the left edge and a zero line at y = 68, drawn first
			// in the shadow colour.
			e.Graphics.DrawLine(Pens.DimGray, 4, 68, 132, 68);
			// If CurveMonitor matches no case, p stays all zeros and a flat line is drawn.
			double[] p = new double[33];
			for(int i = 0; i <= 32; i++)
			{
				switch(CurveMonitor)
				{
					case "A":
						p[i] = pAS[i];
						break;
					case "B":
						p[i] = pBS[i];
						break;
					case "C":
						p[i] = pCS[i];
						break;
					case "D":
						p[i] = pDS[i];
						break;
					case "E":
						p[i] = pFM[i];
						break;
					case "F":
						p[i] = pE[i];
						break;
					case "G":
						p[i] = pF[i];
						break;
					case "H":
						p[i] = pB[i];
						break;
					case "I":
						p[i] = pLFO[i];
						break;
					case "LFO":
						p[i] = pLFO[i];
						break;
					case "FM":
						p[i] = pA[i];
						break;
					case "Adjuster":
						p[i] = pG[i];
						break;
				}
			}
			// A sample of 0.5 is drawn at y = 68 - 32 = 36 in the shadow pass and at y = 35 in the
			// top pass.
			for(int i = 0; i < 32; i++)
			{
				// The x step is 4 pixels per sample, so 32 segments span x = 4..132. The y axis
				// maps +1 to 4, 0 to 68 (67 for the top layer) and -1 to 132. Values outside ±1
				// are drawn off the 136-pixel panel.
				e.Graphics.DrawLine(Pens.DimGray, 4 + i * 4, (int)(68 - 64.0 * p[i]), 8 + i * 4, (int)(68 - 64.0 * p[i + 1]));
			}
			// The top-layer axes sit one pixel left of and above the shadow axes.
			e.Graphics.DrawLine(Pens.DeepSkyBlue, 4, 4, 4, 132);
			e.Graphics.DrawLine(Pens.DeepSkyBlue, 4, 67, 132, 67);
			for(int i = 0; i < 32; i++)
			{
				e.Graphics.DrawLine(Pens.DeepSkyBlue, 4 + i * 4, (int)(67 - 64.0 * p[i]), 8 + i * 4, (int)(67 - 64.0 * p[i + 1]));
			}
		}

		/// <summary>
		/// This panel shows the second input of the selected node. It stays at zero for the sources
		/// A-D and for the LFO. For the adjuster node it overlays the D (upper) and C (lower)
		/// curves together.
		/// </summary>
		private void picBias_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.DrawLine(Pens.DimGray, 5, 4, 5, 132);
			e.Graphics.DrawLine(Pens.DimGray, 4, 68, 132, 68);
			// q is filled only for the Adjuster node. For every other node it stays zero and is
			// not drawn.
			double[] p = new double[33];
			double[] q = new double[33];
			for(int i = 0; i <= 32; i++)
			{
				switch(CurveMonitor)
				{
					// Sources A to D and the LFO have no second input, so a flat zero line is
					// drawn for them.
					case "A":
						p[i] = 0.0;
						break;
					case "B":
						p[i] = 0.0;
						break;
					case "C":
						p[i] = 0.0;
						break;
					case "D":
						p[i] = 0.0;
						break;
					case "E":
						p[i] = pI[i];
						break;
					case "F":
						p[i] = pH[i];
						break;
					case "G":
						p[i] = pI[i];
						break;
					case "H":
						p[i] = pI[i];
						break;
					case "I":
						p[i] = pC[i];
						break;
					case "LFO":
						p[i] = 0.0;
						break;
					// For FM the second input is D, whose output sets the time at which A's source
					// is sampled again.
					case "FM":
						p[i] = pD[i];
						break;
					case "Adjuster":
						p[i] = pD[i];
						q[i] = pC[i];
						break;
				}
			}
			for(int i = 0; i < 32; i++)
			{
				e.Graphics.DrawLine(Pens.DimGray, 4 + i * 4, (int)(68 - 64.0 * p[i]), 8 + i * 4, (int)(68 - 64.0 * p[i + 1]));
				// The lower-bound curve is drawn only for the Adjuster node.
				if(CurveMonitor == "Adjuster")
				{
					e.Graphics.DrawLine(Pens.DimGray, 4 + i * 4, (int)(68 - 64.0 * q[i]), 8 + i * 4, (int)(68 - 64.0 * q[i + 1]));
				}
			}
			e.Graphics.DrawLine(Pens.DeepSkyBlue, 4, 4, 4, 132);
			e.Graphics.DrawLine(Pens.DeepSkyBlue, 4, 67, 132, 67);
			for(int i = 0; i < 32; i++)
			{
				e.Graphics.DrawLine(Pens.DeepSkyBlue, 4 + i * 4, (int)(67 - 64.0 * p[i]), 8 + i * 4, (int)(67 - 64.0 * p[i + 1]));
				if(CurveMonitor == "Adjuster")
				{
					e.Graphics.DrawLine(Pens.DeepSkyBlue, 4 + i * 4, (int)(67 - 64.0 * q[i]), 8 + i * 4, (int)(67 - 64.0 * q[i + 1]));
				}
			}
		}

		/// <summary>
		/// This panel shows the computed output of the selected node.
		/// </summary>
		private void picOutput_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.DrawLine(Pens.DimGray, 5, 4, 5, 132);
			e.Graphics.DrawLine(Pens.DimGray, 4, 68, 132, 68);
			double[] p = new double[33];
			for(int i = 0; i <= 32; i++)
			{
				// Each case reads the array that ViewRefresh computed most recently for that node.
				switch(CurveMonitor)
				{
					case "A":
						p[i] = pA[i];
						break;
					case "B":
						p[i] = pB[i];
						break;
					case "C":
						p[i] = pC[i];
						break;
					case "D":
						p[i] = pD[i];
						break;
					case "E":
						p[i] = pE[i];
						break;
					case "F":
						p[i] = pF[i];
						break;
					case "G":
						p[i] = pG[i];
						break;
					case "H":
						p[i] = pH[i];
						break;
					case "I":
						p[i] = pI[i];
						break;
					case "LFO":
						p[i] = pLFO[i];
						break;
					case "FM":
						p[i] = pFM[i];
						break;
					case "Adjuster":
						p[i] = pAdjuster[i];
						break;
				}
			}
			// This uses the same 4-pixel step and ±64-pixel scale as the other panels, so the
			// three views line up.
			for(int i = 0; i < 32; i++)
			{
				e.Graphics.DrawLine(Pens.DimGray, 4 + i * 4, (int)(68 - 64.0 * p[i]), 8 + i * 4, (int)(68 - 64.0 * p[i + 1]));
			}
			e.Graphics.DrawLine(Pens.DeepSkyBlue, 4, 4, 4, 132);
			e.Graphics.DrawLine(Pens.DeepSkyBlue, 4, 67, 132, 67);
			for(int i = 0; i < 32; i++)
			{
				e.Graphics.DrawLine(Pens.DeepSkyBlue, 4 + i * 4, (int)(67 - 64.0 * p[i]), 8 + i * 4, (int)(67 - 64.0 * p[i + 1]));
			}
		}

		#region EventHandling
		private void lblASourceParam_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				// This cycles to the next available source name and wraps to index 0 after the
				// last one in PCCMath's list.
				int i = PCCMath.GetPCCIndex(ASource) + 1;
				// With three loaded sources and A at index 2, i becomes 3 and wraps back to 0.
				if(i >= PCCMath.PCCCount) i = 0;
				ASource = PCCMath.GetPCCName(i);
				lblASourceParam.Text = ASource;
				ViewRefresh();
			}
		}

		/// <summary>
		/// Typing "12" stores 8.0 while the box still shows 12. The box is not rewritten to the
		/// clamped value.
		/// </summary>
		private void txtAAmpLevel_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// While the user types, partial text such as "-" or "" fails to parse. The
				// exception is swallowed and the last valid value is kept. The amp level is
				// clamped to [-8, 8].
				double aal = Convert.ToDouble(txtAAmpLevel.Text);
				if(aal > 8.0) aal = 8.0;
				else if(aal < -8.0) aal = -8.0;
				AAmpLevel = aal;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// Typing "1.5" stores a shift of 1.0.
		/// </summary>
		private void txtAShift_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The shift is clamped to [-1, 1].
				double ashift = Convert.ToDouble(txtAShift.Text);
				if(ashift > 1.0) ashift = 1.0;
				else if(ashift < -1.0) ashift = -1.0;
				AShift = ashift;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// An upper limit of -0.8 with a lower limit of -0.5 is accepted as it stands.
		/// </summary>
		private void txtAULimit_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The adjuster limits are clamped to [-1, 1]. Nothing here keeps the upper limit
				// above the lower limit.
				double aul = Convert.ToDouble(txtAULimit.Text);
				if(aul > 1.0) aul = 1.0;
				else if(aul < -1.0) aul = -1.0;
				AULimit = aul;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// The lower limit is clamped to [-1, 1], just like the upper limit.
		/// </summary>
		private void txtALLimit_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double all = Convert.ToDouble(txtALLimit.Text);
				if(all > 1.0) all = 1.0;
				else if(all < -1.0) all = -1.0;
				ALLimit = all;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// With start 0.9 and end 0.1, sample 0 is read at time 0.9 and sample 32 at time 0.1.
		/// </summary>
		private void txtATimeStart_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Time values are clamped to [0, 1]. Start may be set greater than End, which
				// samples the source in reverse.
				double ats = Convert.ToDouble(txtATimeStart.Text);
				if(ats > 1.0) ats = 1.0;
				else if(ats < 0.0) ats = 0.0;
				ATimeStart = ats;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// The end is clamped to [0, 1], the same as the start.
		/// </summary>
		private void txtATimeEnd_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double ate = Convert.ToDouble(txtATimeEnd.Text);
				if(ate > 1.0) ate = 1.0;
				else if(ate < 0.0) ate = 0.0;
				ATimeEnd = ate;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// Type 2 advances to 3 and wraps to 0.
		/// </summary>
		private void lblAAdjusterParam_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				// The adjuster type cycles through 0, 1 and 2, which must stay within the length
				// of FlagNames.
				int i = AAType + 1;
				if(i >= 3) i = 0;
				AAType = i;
				lblAAdjusterParam.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[AAType];
				ViewRefresh();
			}
		}

		/// <summary>
		/// B's source cycles like A's, over the same shared list. B's output feeds H.
		/// </summary>
		private void lblBSourceParam_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int i = PCCMath.GetPCCIndex(BSource) + 1;
				if(i >= PCCMath.PCCCount) i = 0;
				BSource = PCCMath.GetPCCName(i);
				lblBSourceParam.Text = BSource;
				ViewRefresh();
			}
		}

		/// <summary>
		/// B's amp is clamped to [-8, 8], the same as A's.
		/// </summary>
		private void txtBAmpLevel_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double bal = Convert.ToDouble(txtBAmpLevel.Text);
				if(bal > 8.0) bal = 8.0;
				else if(bal < -8.0) bal = -8.0;
				BAmpLevel = bal;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// B's shift is clamped to [-1, 1].
		/// </summary>
		private void txtBShift_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double bshift = Convert.ToDouble(txtBShift.Text);
				if(bshift > 1.0) bshift = 1.0;
				else if(bshift < -1.0) bshift = -1.0;
				BShift = bshift;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// B's upper and lower limits are clamped separately, as A's are.
		/// </summary>
		private void txtBULimit_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double bul = Convert.ToDouble(txtBULimit.Text);
				if(bul > 1.0) bul = 1.0;
				else if(bul < -1.0) bul = -1.0;
				BULimit = bul;
				ViewRefresh();
			}
			catch{}
		}

		private void txtBLLimit_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double bll = Convert.ToDouble(txtBLLimit.Text);
				if(bll > 1.0) bll = 1.0;
				else if(bll < -1.0) bll = -1.0;
				BLLimit = bll;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// B's time window follows the same [0, 1] clamp.
		/// </summary>
		private void txtBTimeStart_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double bts = Convert.ToDouble(txtBTimeStart.Text);
				if(bts > 1.0) bts = 1.0;
				else if(bts < 0.0) bts = 0.0;
				BTimeStart = bts;
				ViewRefresh();
			}
			catch{}
		}

		private void txtBTimeEnd_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double bte = Convert.ToDouble(txtBTimeEnd.Text);
				if(bte > 1.0) bte = 1.0;
				else if(bte < 0.0) bte = 0.0;
				BTimeEnd = bte;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// B's adjuster type cycles from 0 to 2, the same as A's.
		/// </summary>
		private void lblBAdjusterParam_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int i = BAType + 1;
				if(i >= 3) i = 0;
				BAType = i;
				lblBAdjusterParam.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[BAType];
				ViewRefresh();
			}
		}

		private void lblCSourceParam_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int i = PCCMath.GetPCCIndex(CSource) + 1;
				if(i >= PCCMath.PCCCount) i = 0;
				CSource = PCCMath.GetPCCName(i);
				lblCSourceParam.Text = CSource;
				ViewRefresh();
			}
		}

		/// <summary>
		/// C's amp is clamped to [-8, 8].
		/// </summary>
		private void txtCAmpLevel_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double cal = Convert.ToDouble(txtCAmpLevel.Text);
				if(cal > 8.0) cal = 8.0;
				else if(cal < -8.0) cal = -8.0;
				CAmpLevel = cal;
				ViewRefresh();
			}
			catch{}
		}

		private void txtCShift_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double cshift = Convert.ToDouble(txtCShift.Text);
				if(cshift > 1.0) cshift = 1.0;
				else if(cshift < -1.0) cshift = -1.0;
				CShift = cshift;
				ViewRefresh();
			}
			catch{}
		}

		private void txtCULimit_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double cul = Convert.ToDouble(txtCULimit.Text);
				if(cul > 1.0) cul = 1.0;
				else if(cul < -1.0) cul = -1.0;
				CULimit = cul;
				ViewRefresh();
			}
			catch{}
		}

		private void txtCLLimit_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double cll = Convert.ToDouble(txtCLLimit.Text);
				if(cll > 1.0) cll = 1.0;
				else if(cll < -1.0) cll = -1.0;
				CLLimit = cll;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// C's time start is clamped to [0, 1].
		/// </summary>
		private void txtCTimeStart_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double cts = Convert.ToDouble(txtCTimeStart.Text);
				if(cts > 1.0) cts = 1.0;
				else if(cts < 0.0) cts = 0.0;
				CTimeStart = cts;
				ViewRefresh();
			}
			catch{}
		}

		private void txtCTimeEnd_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double cte = Convert.ToDouble(txtCTimeEnd.Text);
				if(cte > 1.0) cte = 1.0;
				else if(cte < 0.0) cte = 0.0;
				CTimeEnd = cte;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// C's adjuster type cycles from 0 to 2.
		/// </summary>
		private void lblCAdjusterParam_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int i = CAType + 1;
				if(i >= 3) i = 0;
				CAType = i;
				lblCAdjusterParam.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[CAType];
				ViewRefresh();
			}
		}

		/// <summary>
		/// D's source cycles like A's. D's output drives FM and supplies the upper bias of the
		/// final adjuster.
		/// </summary>
		private void lblDSourceParam_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int i = PCCMath.GetPCCIndex(DSource) + 1;
				if(i >= PCCMath.PCCCount) i = 0;
				DSource = PCCMath.GetPCCName(i);
				lblDSourceParam.Text = DSource;
				ViewRefresh();
			}
		}

		/// <summary>
		/// D's amp is clamped to [-8, 8].
		/// </summary>
		private void txtDAmpLevel_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double dal = Convert.ToDouble(txtDAmpLevel.Text);
				if(dal > 8.0) dal = 8.0;
				else if(dal < -8.0) dal = -8.0;
				DAmpLevel = dal;
				ViewRefresh();
			}
			catch{}
		}

		private void txtDShift_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double dshift = Convert.ToDouble(txtDShift.Text);
				if(dshift > 1.0) dshift = 1.0;
				else if(dshift < -1.0) dshift = -1.0;
				DShift = dshift;
				ViewRefresh();
			}
			catch{}
		}

		private void txtDULimit_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double dul = Convert.ToDouble(txtDULimit.Text);
				if(dul > 1.0) dul = 1.0;
				else if(dul < -1.0) dul = -1.0;
				DULimit = dul;
				ViewRefresh();
			}
			catch{}
		}

		private void txtDLLimit_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double dll = Convert.ToDouble(txtDLLimit.Text);
				if(dll > 1.0) dll = 1.0;
				else if(dll < -1.0) dll = -1.0;
				DLLimit = dll;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// D's time start is clamped to [0, 1].
		/// </summary>
		private void txtDTimeStart_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double dts = Convert.ToDouble(txtDTimeStart.Text);
				if(dts > 1.0) dts = 1.0;
				else if(dts < 0.0) dts = 0.0;
				DTimeStart = dts;
				ViewRefresh();
			}
			catch{}
		}

		private void txtDTimeEnd_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double dte = Convert.ToDouble(txtDTimeEnd.Text);
				if(dte > 1.0) dte = 1.0;
				else if(dte < 0.0) dte = 0.0;
				DTimeEnd = dte;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// D's adjuster type cycles from 0 to 2.
		/// </summary>
		private void lblDAdjusterParam_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int i = DAType + 1;
				if(i >= 3) i = 0;
				DAType = i;
				lblDAdjusterParam.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[DAType];
				ViewRefresh();
			}
		}

		private void lblEAmpThrough_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The Through and BYPASS labels set the flag explicitly rather than toggling it, so
			// clicking an already active label changes nothing but still refreshes.
			EAmp = true;
			lblEAmpThrough.ForeColor = Color.DeepSkyBlue;
			lblEAmpBypass.ForeColor = Color.DimGray;
			ViewRefresh();
		}

		/// <summary>
		/// Unlike the source and type labels, the switch labels react to any mouse button.
		/// </summary>
		private void lblEAmpBypass_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			EAmp = false;
			lblEAmpThrough.ForeColor = Color.DimGray;
			lblEAmpBypass.ForeColor = Color.DeepSkyBlue;
			ViewRefresh();
		}

		private void lblEAddThrough_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			EAdd = true;
			lblEAddThrough.ForeColor = Color.DeepSkyBlue;
			lblEAddBypass.ForeColor = Color.DimGray;
			ViewRefresh();

		}

		private void lblEAddBypass_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			EAdd = false;
			lblEAddThrough.ForeColor = Color.DimGray;
			lblEAddBypass.ForeColor = Color.DeepSkyBlue;
			ViewRefresh();
		}

		/// <summary>
		/// F Amp multiplies E by H.
		/// </summary>
		private void lblFAmpThrough_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FAmp = true;
			lblFAmpThrough.ForeColor = Color.DeepSkyBlue;
			lblFAmpBypass.ForeColor = Color.DimGray;
			ViewRefresh();
		}

		private void lblFAmpBypass_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FAmp = false;
			lblFAmpThrough.ForeColor = Color.DimGray;
			lblFAmpBypass.ForeColor = Color.DeepSkyBlue;
			ViewRefresh();
		}

		private void lblFAddThrough_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FAdd = true;
			lblFAddThrough.ForeColor = Color.DeepSkyBlue;
			lblFAddBypass.ForeColor = Color.DimGray;
			ViewRefresh();

		}

		private void lblFAddBypass_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FAdd = false;
			lblFAddThrough.ForeColor = Color.DimGray;
			lblFAddBypass.ForeColor = Color.DeepSkyBlue;
			ViewRefresh();
		}

		/// <summary>
		/// G Amp multiplies F by I.
		/// </summary>
		private void lblGAmpThrough_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			GAmp = true;
			lblGAmpThrough.ForeColor = Color.DeepSkyBlue;
			lblGAmpBypass.ForeColor = Color.DimGray;
			ViewRefresh();
		}

		private void lblGAmpBypass_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			GAmp = false;
			lblGAmpThrough.ForeColor = Color.DimGray;
			lblGAmpBypass.ForeColor = Color.DeepSkyBlue;
			ViewRefresh();
		}

		private void lblGAddThrough_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			GAdd = true;
			lblGAddThrough.ForeColor = Color.DeepSkyBlue;
			lblGAddBypass.ForeColor = Color.DimGray;
			ViewRefresh();

		}

		private void lblGAddBypass_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			GAdd = false;
			lblGAddThrough.ForeColor = Color.DimGray;
			lblGAddBypass.ForeColor = Color.DeepSkyBlue;
			ViewRefresh();
		}

		/// <summary>
		/// H Amp multiplies B by I.
		/// </summary>
		private void lblHAmpThrough_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			HAmp = true;
			lblHAmpThrough.ForeColor = Color.DeepSkyBlue;
			lblHAmpBypass.ForeColor = Color.DimGray;
			ViewRefresh();
		}

		private void lblHAmpBypass_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			HAmp = false;
			lblHAmpThrough.ForeColor = Color.DimGray;
			lblHAmpBypass.ForeColor = Color.DeepSkyBlue;
			ViewRefresh();
		}

		private void lblHAddThrough_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			HAdd = true;
			lblHAddThrough.ForeColor = Color.DeepSkyBlue;
			lblHAddBypass.ForeColor = Color.DimGray;
			ViewRefresh();

		}

		private void lblHAddBypass_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			HAdd = false;
			lblHAddThrough.ForeColor = Color.DimGray;
			lblHAddBypass.ForeColor = Color.DeepSkyBlue;
			ViewRefresh();
		}

		/// <summary>
		/// I Amp multiplies the LFO by C.
		/// </summary>
		private void lblIAmpThrough_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			IAmp = true;
			lblIAmpThrough.ForeColor = Color.DeepSkyBlue;
			lblIAmpBypass.ForeColor = Color.DimGray;
			ViewRefresh();
		}

		private void lblIAmpBypass_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			IAmp = false;
			lblIAmpThrough.ForeColor = Color.DimGray;
			lblIAmpBypass.ForeColor = Color.DeepSkyBlue;
			ViewRefresh();
		}

		private void lblIAddThrough_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			IAdd = true;
			lblIAddThrough.ForeColor = Color.DeepSkyBlue;
			lblIAddBypass.ForeColor = Color.DimGray;
			ViewRefresh();

		}

		private void lblIAddBypass_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			IAdd = false;
			lblIAddThrough.ForeColor = Color.DimGray;
			lblIAddBypass.ForeColor = Color.DeepSkyBlue;
			ViewRefresh();
		}

		private void txtLFOSineStart_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double sstart = Convert.ToDouble(txtLFOSineStart.Text);
				// The sine bounds are clamped to ±36000 degrees, which is one hundred turns either
				// way.
				if(sstart > 36000.0) sstart = 36000.0;
				else if(sstart < -36000.0) sstart = -36000.0;
				SineStart = sstart;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// A start of 0 and an end of 720 give two sine cycles over the 33 samples, at 22.5 degrees
		/// per sample.
		/// </summary>
		private void txtLFOSineEnd_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double send = Convert.ToDouble(txtLFOSineEnd.Text);
				if(send > 36000.0) send = 36000.0;
				else if(send < -36000.0) send = -36000.0;
				SineEnd = send;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// With FM on, A's source is sampled again at times taken from D, so A's own time window is
		/// not used for the FM output.
		/// </summary>
		private void lblFMThrough_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FM = true;
			lblFMThrough.ForeColor = Color.DeepSkyBlue;
			lblFMBypass.ForeColor = Color.DimGray;
			ViewRefresh();
		}

		/// <summary>
		/// With FM off, the FM stage copies A's output.
		/// </summary>
		private void lblFMBypass_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FM = false;
			lblFMThrough.ForeColor = Color.DimGray;
			lblFMBypass.ForeColor = Color.DeepSkyBlue;
			ViewRefresh();
		}

		private void lblDBias_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// BIAS labels toggle the flag on each press of any mouse button.
			AdjusterUseDBias = !AdjusterUseDBias;
			if(AdjusterUseDBias == true)
			{
				lblDBias.ForeColor = Color.DeepSkyBlue;
			}
			else
			{
				lblDBias.ForeColor = Color.DimGray;
			}
			ViewRefresh();
		}

		/// <summary>
		/// This works the same way as BIAS D, for the lower bound taken from C.
		/// </summary>
		private void lblCBias_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			AdjusterUseCBias = !AdjusterUseCBias;
			if(AdjusterUseCBias == true)
			{
				lblCBias.ForeColor = Color.DeepSkyBlue;
			}
			else
			{
				lblCBias.ForeColor = Color.DimGray;
			}
			ViewRefresh();
		}

		/// <summary>
		/// The final adjuster type cycles through 0, 1 and 2 on left clicks only.
		/// </summary>
		private void lblAdjusterType_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int i = AdjusterType + 1;
				if(i >= 3) i = 0;
				AdjusterType = i;
				lblAdjusterType.Text = PCCMath.PCCMathI.AdjusterTypeFlag.FlagNames[AdjusterType];
				ViewRefresh();
			}
		}

		/// <summary>
		/// The final upper limit is used while BIAS D is off.
		/// </summary>
		private void txtAdjULimit_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double aul = Convert.ToDouble(txtAdjULimit.Text);
				if(aul > 1.0) aul = 1.0;
				else if(aul < -1.0) aul = -1.0;
				AdjusterULimit = aul;
				ViewRefresh();
			}
			catch{}
		}

		/// <summary>
		/// The final lower limit is used while BIAS C is off.
		/// </summary>
		private void txtAdjLLimit_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				double all = Convert.ToDouble(txtAdjLLimit.Text);
				if(all > 1.0) all = 1.0;
				else if(all < -1.0) all = -1.0;
				AdjusterLLimit = all;
				ViewRefresh();
			}
			catch{}
		}

		private void lblViewLimit_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Limit and Time fields share the same positions in each oscillator box, so showing
			// one set must hide the other.
			lblViewLimit.ForeColor = Color.DeepSkyBlue;
			lblViewTime.ForeColor = Color.DimGray;
			lblALimitUpper.Show();
			lblBLimitUpper.Show();
			lblCLimitUpper.Show();
			lblDLimitUpper.Show();
			lblALimitLower.Show();
			lblBLimitLower.Show();
			lblCLimitLower.Show();
			lblDLimitLower.Show();
			txtAULimit.Show();
			txtALLimit.Show();
			txtBULimit.Show();
			txtBLLimit.Show();
			txtCULimit.Show();
			txtCLLimit.Show();
			txtDULimit.Show();
			txtDLLimit.Show();
			lblATimeStart.Hide();
			lblBTimeStart.Hide();
			lblCTimeStart.Hide();
			lblDTimeStart.Hide();
			lblATimeEnd.Hide();
			lblBTimeEnd.Hide();
			lblCTimeEnd.Hide();
			lblDTimeEnd.Hide();
			txtATimeStart.Hide();
			txtATimeEnd.Hide();
			txtBTimeStart.Hide();
			txtBTimeEnd.Hide();
			txtCTimeStart.Hide();
			txtCTimeEnd.Hide();
			txtDTimeStart.Hide();
			txtDTimeEnd.Hide();
		}

		/// <summary>
		/// This is the reverse of the Limit view. Neither view handler changes a value or calls
		/// ViewRefresh.
		/// </summary>
		private void lblViewTime_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			lblViewLimit.ForeColor = Color.DimGray;
			lblViewTime.ForeColor = Color.DeepSkyBlue;
			lblATimeStart.Show();
			lblBTimeStart.Show();
			lblCTimeStart.Show();
			lblDTimeStart.Show();
			lblATimeEnd.Show();
			lblBTimeEnd.Show();
			lblCTimeEnd.Show();
			lblDTimeEnd.Show();
			txtATimeStart.Show();
			txtATimeEnd.Show();
			txtBTimeStart.Show();
			txtBTimeEnd.Show();
			txtCTimeStart.Show();
			txtCTimeEnd.Show();
			txtDTimeStart.Show();
			txtDTimeEnd.Show();
			lblALimitUpper.Hide();
			lblBLimitUpper.Hide();
			lblCLimitUpper.Hide();
			lblDLimitUpper.Hide();
			lblALimitLower.Hide();
			lblBLimitLower.Hide();
			lblCLimitLower.Hide();
			lblDLimitLower.Hide();
			txtAULimit.Hide();
			txtALLimit.Hide();
			txtBULimit.Hide();
			txtBLLimit.Hide();
			txtCULimit.Hide();
			txtCLLimit.Hide();
			txtDULimit.Hide();
			txtDLLimit.Hide();
		}

		private void lblNew_Click(object sender, System.EventArgs e)
		{
			if(Edited == true)
			{
				// Yes saves and then continues. No discards the changes. Cancel, which is the
				// default button, aborts. Cancelling the save dialog itself still continues to the
				// reset.
				DialogResult dr = MessageBox.Show("データが編集されています。保存しますか？", "PCC Editor - [保存確認]", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3);
				switch(dr)
				{
					case DialogResult.Yes:
						SaveDataAs();
						break;
					case DialogResult.Cancel:
						return;
				}
			}
			// This is reached after Yes or No. DataReset clears Edited itself.
			DataReset();
		}

		private void lblLoad_Click(object sender, System.EventArgs e)
		{
			if(Edited == true)
			{
				// This uses the same save prompt as New. If the open dialog is then cancelled, the
				// current data is kept.
				DialogResult dr = MessageBox.Show("データが編集されています。保存しますか？", "PCC Editor - [保存確認]", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3);
				switch(dr)
				{
					case DialogResult.Yes:
						SaveDataAs();
						break;
					case DialogResult.Cancel:
						return;
				}
			}
			// LoadData shows its own open dialog.
			LoadData();
		}

		/// <summary>
		/// Save always opens the save dialog, even when nothing has been edited.
		/// </summary>
		private void lblSave_Click(object sender, System.EventArgs e)
		{
			SaveDataAs();
		}
		#endregion
	}
}
