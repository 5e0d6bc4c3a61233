/*
 * Runs a sliding-block puzzle solver from a window. The user picks one of ten starting layouts and
 * starts a search on a background thread, and the solving steps are printed as text. Each radio
 * button maps to a layout factory, which btnBegin_Click hands to a shared Mediator along with a
 * new circular list. The form is registered as the mediator's result handler, so it receives
 * search depth through HandleInfo and the solution through HandleResult; both move their work onto
 * the form's thread. Each run is bracketed by mediator.Init and mediator.Release, and Release runs
 * only after the controls are re-enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using Core = HRD.Core;
using AVL = HRD.AVL;
using TreeList = HRD.TreeList;
using CircularList = HRD.CircularList;

namespace WinHRD
{
	/// <summary>
	/// Serves as both the main window and the result handler. This is why the constructor and
	/// btnBegin_Click assign this form to mediator.resultHandler.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form, Core.IResultHandler
	{
		private System.Windows.Forms.TextBox txtResult;
		private System.Windows.Forms.Button btnBegin;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.RadioButton optLayout1;
		private System.Windows.Forms.RadioButton optLayout2;
		private System.Windows.Forms.RadioButton optLayout3;
		private System.Windows.Forms.RadioButton optLayout4;
		private System.Windows.Forms.RadioButton optLayout5;
		private System.Windows.Forms.RadioButton optLayout6;
		private System.Windows.Forms.RadioButton optLayout7;
		private System.Windows.Forms.RadioButton optLayout8;
		private System.Windows.Forms.RadioButton optLayout10;
		private System.Windows.Forms.RadioButton optLayout9;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.NumericUpDown nupLayoutsPerLine;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// The search context is created once and reused for every run. Its avlTree and treeList
		/// are assigned only in the constructor, while circleList is replaced on each run.
		/// </summary>
		private Core.Mediator mediator;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.StatusBar stbInfo;
		private System.Windows.Forms.StatusBarPanel statusBarPanel3;

		/// <summary>
		/// Starts as LayoutFactory1 to match optLayout1, which the designer marks as checked, so a
		/// run works without touching the choices.
		/// </summary>
		private Core.ILayoutFactory layoutFactory = new LayoutFactory1();

		public frmMain()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// Only the parts that do not depend on the chosen layout are set here. The circular
			// list needs the factory and is built in btnBegin_Click.
			mediator = new Core.Mediator();
			mediator.avlTree = new AVL.AVLTree();
			mediator.treeList = new TreeList.TreeLinkedList();
			mediator.resultHandler = this;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.txtResult = new System.Windows.Forms.TextBox();
			this.optLayout1 = new System.Windows.Forms.RadioButton();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.optLayout2 = new System.Windows.Forms.RadioButton();
			this.optLayout3 = new System.Windows.Forms.RadioButton();
			this.optLayout4 = new System.Windows.Forms.RadioButton();
			this.optLayout5 = new System.Windows.Forms.RadioButton();
			this.optLayout6 = new System.Windows.Forms.RadioButton();
			this.btnBegin = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.optLayout7 = new System.Windows.Forms.RadioButton();
			this.optLayout8 = new System.Windows.Forms.RadioButton();
			this.optLayout10 = new System.Windows.Forms.RadioButton();
			this.optLayout9 = new System.Windows.Forms.RadioButton();
			this.lblInfo = new System.Windows.Forms.Label();
			this.nupLayoutsPerLine = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnStop = new System.Windows.Forms.Button();
			this.stbInfo = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.nupLayoutsPerLine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
			this.SuspendLayout();
			// 
			// txtResult
			// 
			this.txtResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtResult.BackColor = System.Drawing.Color.Ivory;
			this.txtResult.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtResult.Location = new System.Drawing.Point(8, 80);
			this.txtResult.Multiline = true;
			this.txtResult.Name = "txtResult";
			this.txtResult.ReadOnly = true;
			this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtResult.Size = new System.Drawing.Size(776, 424);
			this.txtResult.TabIndex = 0;
			this.txtResult.Text = "";
			this.txtResult.WordWrap = false;
			// 
			// optLayout1
			// 
			this.optLayout1.Checked = true;
			this.optLayout1.ImageIndex = 0;
			this.optLayout1.ImageList = this.imgList;
			this.optLayout1.Location = new System.Drawing.Point(8, 8);
			this.optLayout1.Name = "optLayout1";
			this.optLayout1.Size = new System.Drawing.Size(64, 64);
			this.optLayout1.TabIndex = 1;
			this.optLayout1.TabStop = true;
			this.optLayout1.CheckedChanged += new System.EventHandler(this.optLayout_CheckedChanged);
			// 
			// imgList
			// 
			this.imgList.ImageSize = new System.Drawing.Size(38, 47);
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// optLayout2
			// 
			this.optLayout2.ImageIndex = 1;
			this.optLayout2.ImageList = this.imgList;
			this.optLayout2.Location = new System.Drawing.Point(80, 8);
			this.optLayout2.Name = "optLayout2";
			this.optLayout2.Size = new System.Drawing.Size(64, 64);
			this.optLayout2.TabIndex = 2;
			this.optLayout2.CheckedChanged += new System.EventHandler(this.optLayout_CheckedChanged);
			// 
			// optLayout3
			// 
			this.optLayout3.ImageIndex = 2;
			this.optLayout3.ImageList = this.imgList;
			this.optLayout3.Location = new System.Drawing.Point(152, 8);
			this.optLayout3.Name = "optLayout3";
			this.optLayout3.Size = new System.Drawing.Size(64, 64);
			this.optLayout3.TabIndex = 4;
			this.optLayout3.CheckedChanged += new System.EventHandler(this.optLayout_CheckedChanged);
			// 
			// optLayout4
			// 
			this.optLayout4.ImageIndex = 3;
			this.optLayout4.ImageList = this.imgList;
			this.optLayout4.Location = new System.Drawing.Point(224, 8);
			this.optLayout4.Name = "optLayout4";
			this.optLayout4.Size = new System.Drawing.Size(64, 64);
			this.optLayout4.TabIndex = 3;
			this.optLayout4.CheckedChanged += new System.EventHandler(this.optLayout_CheckedChanged);
			// 
			// optLayout5
			// 
			this.optLayout5.ImageIndex = 4;
			this.optLayout5.ImageList = this.imgList;
			this.optLayout5.Location = new System.Drawing.Point(296, 8);
			this.optLayout5.Name = "optLayout5";
			this.optLayout5.Size = new System.Drawing.Size(64, 64);
			this.optLayout5.TabIndex = 6;
			this.optLayout5.CheckedChanged += new System.EventHandler(this.optLayout_CheckedChanged);
			// 
			// optLayout6
			// 
			this.optLayout6.ImageIndex = 5;
			this.optLayout6.ImageList = this.imgList;
			this.optLayout6.Location = new System.Drawing.Point(368, 8);
			this.optLayout6.Name = "optLayout6";
			this.optLayout6.Size = new System.Drawing.Size(64, 64);
			this.optLayout6.TabIndex = 5;
			this.optLayout6.CheckedChanged += new System.EventHandler(this.optLayout_CheckedChanged);
			// 
			// btnBegin
			// 
			this.btnBegin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnBegin.Location = new System.Drawing.Point(8, 512);
			this.btnBegin.Name = "btnBegin";
			this.btnBegin.Size = new System.Drawing.Size(80, 32);
			this.btnBegin.TabIndex = 7;
			this.btnBegin.Text = "开始(&B)";
			this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
			// 
			// btnExit
			// 
			this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExit.Location = new System.Drawing.Point(704, 512);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(80, 32);
			this.btnExit.TabIndex = 9;
			this.btnExit.Text = "退出(&X)";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// optLayout7
			// 
			this.optLayout7.ImageIndex = 6;
			this.optLayout7.ImageList = this.imgList;
			this.optLayout7.Location = new System.Drawing.Point(440, 8);
			this.optLayout7.Name = "optLayout7";
			this.optLayout7.Size = new System.Drawing.Size(64, 64);
			this.optLayout7.TabIndex = 11;
			this.optLayout7.CheckedChanged += new System.EventHandler(this.optLayout_CheckedChanged);
			// 
			// optLayout8
			// 
			this.optLayout8.ImageIndex = 7;
			this.optLayout8.ImageList = this.imgList;
			this.optLayout8.Location = new System.Drawing.Point(512, 8);
			this.optLayout8.Name = "optLayout8";
			this.optLayout8.Size = new System.Drawing.Size(64, 64);
			this.optLayout8.TabIndex = 10;
			this.optLayout8.CheckedChanged += new System.EventHandler(this.optLayout_CheckedChanged);
			// 
			// optLayout10
			// 
			this.optLayout10.ImageIndex = 9;
			this.optLayout10.ImageList = this.imgList;
			this.optLayout10.Location = new System.Drawing.Point(656, 8);
			this.optLayout10.Name = "optLayout10";
			this.optLayout10.Size = new System.Drawing.Size(64, 64);
			this.optLayout10.TabIndex = 13;
			this.optLayout10.CheckedChanged += new System.EventHandler(this.optLayout_CheckedChanged);
			// 
			// optLayout9
			// 
			this.optLayout9.ImageIndex = 8;
			this.optLayout9.ImageList = this.imgList;
			this.optLayout9.Location = new System.Drawing.Point(584, 8);
			this.optLayout9.Name = "optLayout9";
			this.optLayout9.Size = new System.Drawing.Size(64, 64);
			this.optLayout9.TabIndex = 12;
			this.optLayout9.CheckedChanged += new System.EventHandler(this.optLayout_CheckedChanged);
			// 
			// lblInfo
			// 
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblInfo.Location = new System.Drawing.Point(344, 512);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(352, 32);
			this.lblInfo.TabIndex = 14;
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nupLayoutsPerLine
			// 
			this.nupLayoutsPerLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.nupLayoutsPerLine.Location = new System.Drawing.Point(240, 518);
			this.nupLayoutsPerLine.Maximum = new System.Decimal(new int[] {
																			  10,
																			  0,
																			  0,
																			  0});
			this.nupLayoutsPerLine.Minimum = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.nupLayoutsPerLine.Name = "nupLayoutsPerLine";
			this.nupLayoutsPerLine.Size = new System.Drawing.Size(40, 21);
			this.nupLayoutsPerLine.TabIndex = 16;
			this.nupLayoutsPerLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nupLayoutsPerLine.Value = new System.Decimal(new int[] {
																			4,
																			0,
																			0,
																			0});
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Location = new System.Drawing.Point(184, 522);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 17;
			this.label1.Text = "每行显示";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.Location = new System.Drawing.Point(288, 522);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 18;
			this.label2.Text = "个结果";
			// 
			// btnStop
			// 
			this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnStop.Enabled = false;
			this.btnStop.Location = new System.Drawing.Point(96, 512);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(80, 32);
			this.btnStop.TabIndex = 19;
			this.btnStop.Text = "停止(&S)";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// stbInfo
			// 
			this.stbInfo.Location = new System.Drawing.Point(0, 551);
			this.stbInfo.Name = "stbInfo";
			this.stbInfo.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																					   this.statusBarPanel1,
																					   this.statusBarPanel2,
																					   this.statusBarPanel3});
			this.stbInfo.ShowPanels = true;
			this.stbInfo.Size = new System.Drawing.Size(792, 22);
			this.stbInfo.TabIndex = 20;
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBarPanel1.MinWidth = 200;
			this.statusBarPanel1.Text = "李明 Email:author@mail.example";
			this.statusBarPanel1.Width = 200;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel2.Text = " http://www.blog.example/author";
			this.statusBarPanel2.Width = 512;
			// 
			// statusBarPanel3
			// 
			this.statusBarPanel3.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanel3.Text = "2005-2-1";
			this.statusBarPanel3.Width = 64;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.Add(this.stbInfo);
			this.Controls.Add(this.txtResult);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.nupLayoutsPerLine);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.optLayout10);
			this.Controls.Add(this.optLayout9);
			this.Controls.Add(this.optLayout7);
			this.Controls.Add(this.optLayout8);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnBegin);
			this.Controls.Add(this.optLayout5);
			this.Controls.Add(this.optLayout6);
			this.Controls.Add(this.optLayout3);
			this.Controls.Add(this.optLayout4);
			this.Controls.Add(this.optLayout2);
			this.Controls.Add(this.optLayout1);
			this.MinimumSize = new System.Drawing.Size(592, 410);
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "华容道自动解题 【64比特棋局表示，AVLTree】";
			((System.ComponentModel.ISupportInitialize)(this.nupLayoutsPerLine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new frmMain());
		}
		
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// All ten radio buttons share this handler. It reads which button is checked rather than
		/// using sender, and any state that matches none of the first nine picks LayoutFactory10.
		/// </summary>
		private void optLayout_CheckedChanged(object sender, System.EventArgs e)
		{
			if(optLayout1.Checked) layoutFactory = new LayoutFactory1();
			else if(optLayout2.Checked) layoutFactory = new LayoutFactory2();
			else if(optLayout3.Checked) layoutFactory = new LayoutFactory3();
			else if(optLayout4.Checked) layoutFactory = new LayoutFactory4();
			else if(optLayout5.Checked) layoutFactory = new LayoutFactory5();
			else if(optLayout6.Checked) layoutFactory = new LayoutFactory6();
			else if(optLayout7.Checked) layoutFactory = new LayoutFactory7();
			else if(optLayout8.Checked) layoutFactory = new LayoutFactory8();
			else if(optLayout9.Checked) layoutFactory = new LayoutFactory9();
			else layoutFactory = new LayoutFactory10();
		}

		private void btnBegin_Click(object sender, System.EventArgs e)
		{
			// The factory and the mediator are wired up again on each run, because the selected
			// layout may have changed since the last one.
			layoutFactory.mediator = mediator;
			// The circular list is rebuilt around the current factory on every run, so a list
			// built for an earlier layout is never reused.
			mediator.circleList = new CircularList.CircularLinkedList(layoutFactory);
			mediator.resultHandler = this;
			// This call resets the mediator before each search. Process releases it again when the
			// search ends.
			mediator.Init(1000);
			txtResult.Text = "正在求解，请等待......";
			btnBegin.Enabled = false;
			btnStop.Enabled = true;
			// The layout choices stay locked while a search runs, so layoutFactory is not replaced
			// mid-run.
			SetOptionsButtonEnabled(false);
			Refresh();
			// The search runs on a worker thread so the form keeps handling Stop clicks. Process
			// and the callbacks it triggers hand every change of a control to the form's thread.
			Thread th = new Thread(new ThreadStart(this.Process));//这里的Process()在第二个线程中执行
			th.Priority = ThreadPriority.BelowNormal;
			// As a background thread, it does not keep the process alive once the form closes.
			th.IsBackground = true;
			th.Start();
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			// Stop only signals the search. Process still runs to its end and restores the
			// buttons.
			mediator.Stop();
			// If the search then reports no solution, Process sets the box again and this note is
			// replaced.
			txtResult.Text += "\r\n用户终止了程序的运行！";
		}

		/// <summary>
		/// 求解
		/// </summary>
		private void Process()
		{
			// The start time is taken on the worker thread just before the search. The measured
			// span therefore covers BeginProcess plus the wait for the form's thread to run the
			// delegate.
			DateTime startTime = DateTime.Now;

			bool found = mediator.BeginProcess();
			// Invoke blocks the worker until the delegate has finished on the form's thread, so
			// the mediator is released before the thread ends.
			Invoke(new MethodInvoker(delegate
			{
				// When the search fails, its result text replaces the waiting message. When it
				// succeeds, HandleResult has already written the text.
				if(!found) txtResult.Text = "此题无解！";

				DateTime endTime = DateTime.Now;
				TimeSpan span = endTime-startTime;
				// This appends to the depth text last set by HandleInfo, so the label shows the final
				// depth followed by the elapsed time.
				lblInfo.Text += string.Format(" , 用时 {0:F3} 秒", span.TotalMilliseconds/1000);

				btnBegin.Enabled = true;
				btnStop.Enabled = false;
				SetOptionsButtonEnabled(true);
				// Release is called inside the same delegate that re-enables Begin. A new Begin
				// click cannot be handled until this delegate returns, so the next Init always
				// follows this Release.
				mediator.Release();
			}));
		}

		private void SetOptionsButtonEnabled(bool state)
		{
			optLayout1.Enabled = state;
			optLayout2.Enabled = state;
			optLayout3.Enabled = state;
			optLayout4.Enabled = state;
			optLayout5.Enabled = state;
			optLayout6.Enabled = state;
			optLayout7.Enabled = state;
			optLayout8.Enabled = state;
			optLayout9.Enabled = state;
			optLayout10.Enabled = state;
		}

		#region IResultHandler 成员

		/// <summary>
		/// Lays out every step as a 13-row text block: row 0 is the caption, row 12 the move, and
		/// MakeLayout fills the rows between. The last element of steps is the solved board and
		/// goes in its own block below a dashed rule. steps must hold at least one element, or
		/// steps.Length-1 indexes out of range.
		/// </summary>
		public void HandleResult(Core.ChessStep[] steps)
		{
			// Called from the search thread, the method re-enters itself on the form's thread and
			// returns. The code after this check therefore only runs where touching controls is
			// allowed.
			if(InvokeRequired)
			{
				Invoke(new MethodInvoker(delegate { HandleResult(steps); }));
				return;
			}
			int x, y, index;
			StringBuilder sb = new StringBuilder();
			string[][] arrGraph = new string[steps.Length][];

			for(int i=0; i<steps.Length-1; i++)
			{
				arrGraph[i] = new string[13];
				arrGraph[i][0] = string.Format("({0})  ", i+1);
				x = steps[i].chessmanPosition.x;
				y = steps[i].chessmanPosition.y;
				// Flattens the moved piece's cell on a board four cells wide, e.g. x=2, y=3 gives
				// 2+3*4=14.
				index = x + y*4;
				ResultHelper.MakeLayout(arrGraph[i], steps[i].layout, index);
				arrGraph[i][12] = string.Format("Move ({0},{1}) {2}", x, y, steps[i].moveMethod);
			}

			arrGraph[steps.Length-1] = new string[13];
			arrGraph[steps.Length-1][0] = "Got the Answer!";
			// Passing -1 marks no piece, since the final board has no move after it.
			ResultHelper.MakeLayout(arrGraph[steps.Length-1], steps[steps.Length-1].layout, -1);
			arrGraph[steps.Length-1][12] = "";

			// The spinner is read when the result arrives, so a change made during the search
			// affects this output. The designer limits it to 1 through 10, so the divisions below
			// never divide by zero.
			int LAYOUTS_PER_LINE = (int)nupLayoutsPerLine.Value;
			// Only the steps.Length-1 move boards are grouped into rows. With 11 steps and 4 per
			// row, that makes 2 full rows of 4 and then a short row of 2.
			int lines = (steps.Length-1)/LAYOUTS_PER_LINE;
			for (int j=0; j<lines; j++)
			{
				for(int line=0; line<13; line++)
				{
					for(int k=0; k<LAYOUTS_PER_LINE; k++)
					{
						// PadRight(22) keeps each block in a fixed column so the rows line up in
						// the monospaced text box.
						sb.Append(arrGraph[LAYOUTS_PER_LINE*j+k][line].PadRight(22, ' '));
					}
					sb.Append("\r\n");
				}
				sb.Append("\r\n");
			}
			// Counts the move boards left over after the full rows. With 11 steps and 4 per row,
			// 10%4 = 2, and those two start at index 4*2 = 8.
			int remain = (steps.Length-1)%LAYOUTS_PER_LINE;
			if(remain != 0)
			{
				for(int line=0; line<13; line++)
				{
					for(int k=0; k<remain; k++)
					{
						sb.Append(arrGraph[LAYOUTS_PER_LINE*lines+k][line].PadRight(22, ' '));
					}
					sb.Append("\r\n");
				}
			}
			sb.Append("\r\n");
			// The rule spans one full row of blocks. For example, 4 per row gives 4*22 = 88
			// dashes.
			sb.Append('-', LAYOUTS_PER_LINE*22);
			sb.Append("\r\n\r\n");
			for(int line=0; line<13; line++)
			{
				sb.Append(arrGraph[steps.Length-1][line] + "\r\n");
			}
			sb.Append("\r\n");

			txtResult.Text = sb.ToString();

			// Clears the builder after its text has been copied out.
			sb.Remove(0, sb.Length);
		}

		/// <summary>
		/// Each call overwrites the label with the latest depth. Process later appends the elapsed
		/// time to whatever value was shown last.
		/// </summary>
		public void HandleInfo(int currentStep)
		{
			if(InvokeRequired)
			{
				Invoke(new MethodInvoker(delegate { HandleInfo(currentStep); }));
				return;
			}
			lblInfo.Text = "搜索深度： "  + currentStep.ToString();
			// Refresh forces a repaint right away, so the depth updates while the search is still
			// running.
			lblInfo.Refresh();
		}

		#endregion
	}
}
