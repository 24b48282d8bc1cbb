namespace _178ImageBatchDL
{
    partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.btnBrowser = new System.Windows.Forms.Button();
            this.txtImageSavePath = new System.Windows.Forms.TextBox();
            this.txtEndID = new System.Windows.Forms.TextBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtStartID = new System.Windows.Forms.TextBox();
            this.lblImageID = new System.Windows.Forms.Label();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.lstImagePath = new System.Windows.Forms.ListBox();
            this.cmsImagePath = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiClearPath = new System.Windows.Forms.ToolStripMenuItem();
            this.grpPreview = new System.Windows.Forms.GroupBox();
            this.fbdBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.grpLog = new System.Windows.Forms.GroupBox();
            this.lstSearchID = new System.Windows.Forms.ListBox();
            this.prgLog = new System.Windows.Forms.ProgressBar();
            this.lstPreview = new System.Windows.Forms.ListBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.txtTemp = new System.Windows.Forms.TextBox();
            this.btnGetImagePath = new System.Windows.Forms.Button();
            this.btnDLImage = new System.Windows.Forms.Button();
            this.btnCopyPath = new System.Windows.Forms.Button();
            this.grpOther = new System.Windows.Forms.GroupBox();
            this.lblAnd = new System.Windows.Forms.Label();
            this.llbIcon = new System.Windows.Forms.LinkLabel();
            this.llbCode = new System.Windows.Forms.LinkLabel();
            this.bgwGetImageH = new System.ComponentModel.BackgroundWorker();
            this.bgwGetImageL = new System.ComponentModel.BackgroundWorker();
            this.bgwDLImage = new System.ComponentModel.BackgroundWorker();
            this.bgwPreview = new System.ComponentModel.BackgroundWorker();
            this.tabOR = new System.Windows.Forms.TabControl();
            this.tpID = new System.Windows.Forms.TabPage();
            this.tpSearch = new System.Windows.Forms.TabPage();
            this.txtKeyWord = new System.Windows.Forms.TextBox();
            this.lblKeyWord = new System.Windows.Forms.Label();
            this.bgwSearch = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.cmsImagePath.SuspendLayout();
            this.grpPreview.SuspendLayout();
            this.grpLog.SuspendLayout();
            this.grpOther.SuspendLayout();
            this.tabOR.SuspendLayout();
            this.tpID.SuspendLayout();
            this.tpSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBrowser
            // 
            this.btnBrowser.Location = new System.Drawing.Point(276, 404);
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new System.Drawing.Size(50, 21);
            this.btnBrowser.TabIndex = 2;
            this.btnBrowser.Text = "浏览";
            this.btnBrowser.UseVisualStyleBackColor = true;
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // txtImageSavePath
            // 
            this.txtImageSavePath.Enabled = false;
            this.txtImageSavePath.Location = new System.Drawing.Point(12, 402);
            this.txtImageSavePath.Name = "txtImageSavePath";
            this.txtImageSavePath.ReadOnly = true;
            this.txtImageSavePath.Size = new System.Drawing.Size(258, 21);
            this.txtImageSavePath.TabIndex = 3;
            this.txtImageSavePath.TabStop = false;
            this.txtImageSavePath.Text = "图片保存路径";
            // 
            // txtEndID
            // 
            this.txtEndID.Location = new System.Drawing.Point(200, 6);
            this.txtEndID.Name = "txtEndID";
            this.txtEndID.Size = new System.Drawing.Size(100, 21);
            this.txtEndID.TabIndex = 1;
            this.txtEndID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtEndID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtID_Action);
            this.txtEndID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtID_KeyPress);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(183, 9);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(11, 12);
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "-";
            // 
            // txtStartID
            // 
            this.txtStartID.Location = new System.Drawing.Point(77, 6);
            this.txtStartID.Name = "txtStartID";
            this.txtStartID.Size = new System.Drawing.Size(100, 21);
            this.txtStartID.TabIndex = 0;
            this.txtStartID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtStartID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtID_Action);
            this.txtStartID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtID_KeyPress);
            // 
            // lblImageID
            // 
            this.lblImageID.AutoSize = true;
            this.lblImageID.Location = new System.Drawing.Point(6, 9);
            this.lblImageID.Name = "lblImageID";
            this.lblImageID.Size = new System.Drawing.Size(65, 12);
            this.lblImageID.TabIndex = 2;
            this.lblImageID.Text = "图片ID区间";
            // 
            // picPreview
            // 
            this.picPreview.Location = new System.Drawing.Point(6, 20);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(210, 163);
            this.picPreview.TabIndex = 1;
            this.picPreview.TabStop = false;
            // 
            // lstImagePath
            // 
            this.lstImagePath.ContextMenuStrip = this.cmsImagePath;
            this.lstImagePath.FormattingEnabled = true;
            this.lstImagePath.ItemHeight = 12;
            this.lstImagePath.Location = new System.Drawing.Point(12, 12);
            this.lstImagePath.Name = "lstImagePath";
            this.lstImagePath.Size = new System.Drawing.Size(314, 316);
            this.lstImagePath.TabIndex = 2;
            this.lstImagePath.SelectedIndexChanged += new System.EventHandler(this.lstImagePath_SelectedIndexChanged);
            // 
            // cmsImagePath
            // 
            this.cmsImagePath.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiClearPath});
            this.cmsImagePath.Name = "cmsImagePath";
            this.cmsImagePath.Size = new System.Drawing.Size(99, 26);
            // 
            // tsmiClearPath
            // 
            this.tsmiClearPath.Name = "tsmiClearPath";
            this.tsmiClearPath.Size = new System.Drawing.Size(98, 22);
            this.tsmiClearPath.Text = "清除";
            this.tsmiClearPath.Click += new System.EventHandler(this.tsmiClearPath_Click);
            // 
            // grpPreview
            // 
            this.grpPreview.Controls.Add(this.picPreview);
            this.grpPreview.Location = new System.Drawing.Point(332, 12);
            this.grpPreview.Name = "grpPreview";
            this.grpPreview.Size = new System.Drawing.Size(222, 189);
            this.grpPreview.TabIndex = 3;
            this.grpPreview.TabStop = false;
            this.grpPreview.Text = "预览";
            // 
            // fbdBrowser
            // 
            this.fbdBrowser.Description = "选择保存图片的文件夹:";
            // 
            // grpLog
            // 
            this.grpLog.Controls.Add(this.prgLog);
            this.grpLog.Controls.Add(this.txtLog);
            this.grpLog.Location = new System.Drawing.Point(332, 207);
            this.grpLog.Name = "grpLog";
            this.grpLog.Size = new System.Drawing.Size(222, 121);
            this.grpLog.TabIndex = 4;
            this.grpLog.TabStop = false;
            this.grpLog.Text = "日志";
            // 
            // lstSearchID
            // 
            this.lstSearchID.FormattingEnabled = true;
            this.lstSearchID.ItemHeight = 12;
            this.lstSearchID.Location = new System.Drawing.Point(33, 51);
            this.lstSearchID.Name = "lstSearchID";
            this.lstSearchID.Size = new System.Drawing.Size(21, 16);
            this.lstSearchID.TabIndex = 17;
            this.lstSearchID.Visible = false;
            // 
            // prgLog
            // 
            this.prgLog.Location = new System.Drawing.Point(6, 95);
            this.prgLog.Name = "prgLog";
            this.prgLog.Size = new System.Drawing.Size(210, 20);
            this.prgLog.Step = 1;
            this.prgLog.TabIndex = 14;
            // 
            // lstPreview
            // 
            this.lstPreview.FormattingEnabled = true;
            this.lstPreview.ItemHeight = 12;
            this.lstPreview.Location = new System.Drawing.Point(60, 51);
            this.lstPreview.Name = "lstPreview";
            this.lstPreview.Size = new System.Drawing.Size(21, 16);
            this.lstPreview.TabIndex = 16;
            this.lstPreview.TabStop = false;
            this.lstPreview.Visible = false;
            // 
            // txtLog
            // 
            this.txtLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLog.Enabled = false;
            this.txtLog.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtLog.Location = new System.Drawing.Point(6, 20);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.Size = new System.Drawing.Size(210, 69);
            this.txtLog.TabIndex = 0;
            this.txtLog.TabStop = false;
            this.txtLog.TextChanged += new System.EventHandler(this.txtLog_TextChanged);
            // 
            // txtTemp
            // 
            this.txtTemp.Location = new System.Drawing.Point(6, 51);
            this.txtTemp.Multiline = true;
            this.txtTemp.Name = "txtTemp";
            this.txtTemp.Size = new System.Drawing.Size(21, 21);
            this.txtTemp.TabIndex = 14;
            this.txtTemp.TabStop = false;
            this.txtTemp.Visible = false;
            // 
            // btnGetImagePath
            // 
            this.btnGetImagePath.Location = new System.Drawing.Point(6, 20);
            this.btnGetImagePath.Name = "btnGetImagePath";
            this.btnGetImagePath.Size = new System.Drawing.Size(65, 21);
            this.btnGetImagePath.TabIndex = 0;
            this.btnGetImagePath.Text = "获取地址";
            this.btnGetImagePath.UseVisualStyleBackColor = true;
            this.btnGetImagePath.Click += new System.EventHandler(this.btnGetImagePath_Click);
            // 
            // btnDLImage
            // 
            this.btnDLImage.Location = new System.Drawing.Point(77, 20);
            this.btnDLImage.Name = "btnDLImage";
            this.btnDLImage.Size = new System.Drawing.Size(65, 21);
            this.btnDLImage.TabIndex = 6;
            this.btnDLImage.Text = "下载图片";
            this.btnDLImage.UseVisualStyleBackColor = true;
            this.btnDLImage.Click += new System.EventHandler(this.btnDLImage_Click);
            // 
            // btnCopyPath
            // 
            this.btnCopyPath.Location = new System.Drawing.Point(148, 20);
            this.btnCopyPath.Name = "btnCopyPath";
            this.btnCopyPath.Size = new System.Drawing.Size(65, 21);
            this.btnCopyPath.TabIndex = 7;
            this.btnCopyPath.Text = "复制地址";
            this.btnCopyPath.UseVisualStyleBackColor = true;
            this.btnCopyPath.Click += new System.EventHandler(this.btnCopyPath_Click);
            // 
            // grpOther
            // 
            this.grpOther.Controls.Add(this.lstSearchID);
            this.grpOther.Controls.Add(this.lblAnd);
            this.grpOther.Controls.Add(this.llbIcon);
            this.grpOther.Controls.Add(this.lstPreview);
            this.grpOther.Controls.Add(this.llbCode);
            this.grpOther.Controls.Add(this.btnGetImagePath);
            this.grpOther.Controls.Add(this.txtTemp);
            this.grpOther.Controls.Add(this.btnCopyPath);
            this.grpOther.Controls.Add(this.btnDLImage);
            this.grpOther.Location = new System.Drawing.Point(332, 351);
            this.grpOther.Name = "grpOther";
            this.grpOther.Size = new System.Drawing.Size(222, 74);
            this.grpOther.TabIndex = 0;
            this.grpOther.TabStop = false;
            this.grpOther.Text = "(╯‵□′)╯︵┻━┻";
            // 
            // lblAnd
            // 
            this.lblAnd.AutoSize = true;
            this.lblAnd.Location = new System.Drawing.Point(166, 51);
            this.lblAnd.Name = "lblAnd";
            this.lblAnd.Size = new System.Drawing.Size(11, 12);
            this.lblAnd.TabIndex = 13;
            this.lblAnd.Text = "&&";
            // 
            // llbIcon
            // 
            this.llbIcon.AutoSize = true;
            this.llbIcon.Location = new System.Drawing.Point(183, 51);
            this.llbIcon.Name = "llbIcon";
            this.llbIcon.Size = new System.Drawing.Size(29, 12);
            this.llbIcon.TabIndex = 12;
            this.llbIcon.TabStop = true;
            this.llbIcon.Text = "老王";
            this.llbIcon.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbIcon_LinkClicked);
            // 
            // llbCode
            // 
            this.llbCode.AutoSize = true;
            this.llbCode.Location = new System.Drawing.Point(107, 51);
            this.llbCode.Name = "llbCode";
            this.llbCode.Size = new System.Drawing.Size(53, 12);
            this.llbCode.TabIndex = 9;
            this.llbCode.TabStop = true;
            this.llbCode.Text = "小林";
            this.llbCode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbCode_LinkClicked);
            // 
            // bgwGetImageH
            // 
            this.bgwGetImageH.WorkerReportsProgress = true;
            this.bgwGetImageH.WorkerSupportsCancellation = true;
            this.bgwGetImageH.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetImageH_DoWork);
            this.bgwGetImageH.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgw_RunWorkerCompleted);
            // 
            // bgwGetImageL
            // 
            this.bgwGetImageL.WorkerReportsProgress = true;
            this.bgwGetImageL.WorkerSupportsCancellation = true;
            this.bgwGetImageL.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetImageL_DoWork);
            this.bgwGetImageL.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgw_RunWorkerCompleted);
            // 
            // bgwDLImage
            // 
            this.bgwDLImage.WorkerReportsProgress = true;
            this.bgwDLImage.WorkerSupportsCancellation = true;
            this.bgwDLImage.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDLImage_DoWork);
            this.bgwDLImage.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgw_RunWorkerCompleted);
            // 
            // bgwPreview
            // 
            this.bgwPreview.WorkerReportsProgress = true;
            this.bgwPreview.WorkerSupportsCancellation = true;
            this.bgwPreview.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwPreview_DoWork);
            // 
            // tabOR
            // 
            this.tabOR.Controls.Add(this.tpID);
            this.tabOR.Controls.Add(this.tpSearch);
            this.tabOR.Location = new System.Drawing.Point(12, 339);
            this.tabOR.Name = "tabOR";
            this.tabOR.SelectedIndex = 0;
            this.tabOR.Size = new System.Drawing.Size(314, 59);
            this.tabOR.TabIndex = 1;
            // 
            // tpID
            // 
            this.tpID.Controls.Add(this.lblImageID);
            this.tpID.Controls.Add(this.txtStartID);
            this.tpID.Controls.Add(this.txtEndID);
            this.tpID.Controls.Add(this.lblTo);
            this.tpID.Location = new System.Drawing.Point(4, 22);
            this.tpID.Name = "tpID";
            this.tpID.Padding = new System.Windows.Forms.Padding(3);
            this.tpID.Size = new System.Drawing.Size(306, 33);
            this.tpID.TabIndex = 0;
            this.tpID.Text = "ID";
            this.tpID.UseVisualStyleBackColor = true;
            // 
            // tpSearch
            // 
            this.tpSearch.Controls.Add(this.txtKeyWord);
            this.tpSearch.Controls.Add(this.lblKeyWord);
            this.tpSearch.Location = new System.Drawing.Point(4, 22);
            this.tpSearch.Name = "tpSearch";
            this.tpSearch.Padding = new System.Windows.Forms.Padding(3);
            this.tpSearch.Size = new System.Drawing.Size(306, 33);
            this.tpSearch.TabIndex = 2;
            this.tpSearch.Text = "搜索";
            this.tpSearch.UseVisualStyleBackColor = true;
            // 
            // txtKeyWord
            // 
            this.txtKeyWord.Location = new System.Drawing.Point(59, 6);
            this.txtKeyWord.Name = "txtKeyWord";
            this.txtKeyWord.Size = new System.Drawing.Size(241, 21);
            this.txtKeyWord.TabIndex = 1;
            // 
            // lblKeyWord
            // 
            this.lblKeyWord.AutoSize = true;
            this.lblKeyWord.Location = new System.Drawing.Point(6, 9);
            this.lblKeyWord.Name = "lblKeyWord";
            this.lblKeyWord.Size = new System.Drawing.Size(47, 12);
            this.lblKeyWord.TabIndex = 0;
            this.lblKeyWord.Text = "关键词:";
            // 
            // bgwSearch
            // 
            this.bgwSearch.WorkerReportsProgress = true;
            this.bgwSearch.WorkerSupportsCancellation = true;
            this.bgwSearch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwSearch_DoWork);
            this.bgwSearch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgw_RunWorkerCompleted);
            // 
            // frmMain
            // 
            this.AcceptButton = this.btnGetImagePath;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(566, 437);
            this.Controls.Add(this.btnBrowser);
            this.Controls.Add(this.tabOR);
            this.Controls.Add(this.txtImageSavePath);
            this.Controls.Add(this.grpOther);
            this.Controls.Add(this.grpLog);
            this.Controls.Add(this.grpPreview);
            this.Controls.Add(this.lstImagePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "178萌图批量下载 v1.3";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.cmsImagePath.ResumeLayout(false);
            this.grpPreview.ResumeLayout(false);
            this.grpLog.ResumeLayout(false);
            this.grpLog.PerformLayout();
            this.grpOther.ResumeLayout(false);
            this.grpOther.PerformLayout();
            this.tabOR.ResumeLayout(false);
            this.tpID.ResumeLayout(false);
            this.tpID.PerformLayout();
            this.tpSearch.ResumeLayout(false);
            this.tpSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblImageID;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.TextBox txtEndID;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.TextBox txtStartID;
        private System.Windows.Forms.Button btnBrowser;
        private System.Windows.Forms.TextBox txtImageSavePath;
        private System.Windows.Forms.ListBox lstImagePath;
        private System.Windows.Forms.GroupBox grpPreview;
        private System.Windows.Forms.FolderBrowserDialog fbdBrowser;
        private System.Windows.Forms.GroupBox grpLog;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnGetImagePath;
        private System.Windows.Forms.Button btnDLImage;
        private System.Windows.Forms.Button btnCopyPath;
        private System.Windows.Forms.GroupBox grpOther;
        private System.Windows.Forms.LinkLabel llbCode;
        private System.Windows.Forms.LinkLabel llbIcon;
        private System.Windows.Forms.Label lblAnd;
        private System.Windows.Forms.ProgressBar prgLog;
        private System.Windows.Forms.ContextMenuStrip cmsImagePath;
        private System.Windows.Forms.ToolStripMenuItem tsmiClearPath;
        private System.ComponentModel.BackgroundWorker bgwGetImageH;
        private System.ComponentModel.BackgroundWorker bgwGetImageL;
        private System.ComponentModel.BackgroundWorker bgwDLImage;
        private System.ComponentModel.BackgroundWorker bgwPreview;
        private System.Windows.Forms.TextBox txtTemp;
        private System.Windows.Forms.ListBox lstPreview;
        private System.Windows.Forms.TabControl tabOR;
        private System.Windows.Forms.TabPage tpID;
        private System.Windows.Forms.TabPage tpSearch;
        private System.Windows.Forms.TextBox txtKeyWord;
        private System.Windows.Forms.Label lblKeyWord;
        private System.ComponentModel.BackgroundWorker bgwSearch;
        private System.Windows.Forms.ListBox lstSearchID;
    }
}
