namespace FileServant {
	partial class MainForm {
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.CheckButton = new System.Windows.Forms.Button();
			this.CheckGroup = new System.Windows.Forms.GroupBox();
			this.CheckNoSelect = new System.Windows.Forms.Label();
			this.CheckLink = new System.Windows.Forms.LinkLabel();
			this.BackupGroup = new System.Windows.Forms.GroupBox();
			this.BackupNoSelect = new System.Windows.Forms.Label();
			this.BackupLink = new System.Windows.Forms.LinkLabel();
			this.BackupButton = new System.Windows.Forms.Button();
			this.MenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.バックアップフォルダを開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.履歴を見るtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.NotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.FileSystemWatcher = new System.IO.FileSystemWatcher();
			this.CheckGroup.SuspendLayout();
			this.BackupGroup.SuspendLayout();
			this.MenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.FileSystemWatcher)).BeginInit();
			this.SuspendLayout();
			// 
			// CheckButton
			// 
			this.CheckButton.Location = new System.Drawing.Point(239, 47);
			this.CheckButton.Name = "CheckButton";
			this.CheckButton.Size = new System.Drawing.Size(75, 23);
			this.CheckButton.TabIndex = 0;
			this.CheckButton.Text = "選択";
			this.CheckButton.UseVisualStyleBackColor = true;
			this.CheckButton.Click += new System.EventHandler(this.CheckButton_Click);
			// 
			// CheckGroup
			// 
			this.CheckGroup.Controls.Add(this.CheckNoSelect);
			this.CheckGroup.Controls.Add(this.CheckLink);
			this.CheckGroup.Controls.Add(this.CheckButton);
			this.CheckGroup.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.CheckGroup.Location = new System.Drawing.Point(12, 12);
			this.CheckGroup.Name = "CheckGroup";
			this.CheckGroup.Size = new System.Drawing.Size(320, 76);
			this.CheckGroup.TabIndex = 1;
			this.CheckGroup.TabStop = false;
			this.CheckGroup.Text = "監視フォルダ";
			// 
			// CheckNoSelect
			// 
			this.CheckNoSelect.AutoSize = true;
			this.CheckNoSelect.Location = new System.Drawing.Point(10, 21);
			this.CheckNoSelect.Name = "CheckNoSelect";
			this.CheckNoSelect.Size = new System.Drawing.Size(44, 18);
			this.CheckNoSelect.TabIndex = 3;
			this.CheckNoSelect.Text = "未選択";
			// 
			// CheckLink
			// 
			this.CheckLink.AutoEllipsis = true;
			this.CheckLink.AutoSize = true;
			this.CheckLink.Location = new System.Drawing.Point(10, 21);
			this.CheckLink.MaximumSize = new System.Drawing.Size(308, 18);
			this.CheckLink.Name = "CheckLink";
			this.CheckLink.Size = new System.Drawing.Size(0, 18);
			this.CheckLink.TabIndex = 2;
			this.CheckLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkClicked);
			// 
			// BackupGroup
			// 
			this.BackupGroup.Controls.Add(this.BackupNoSelect);
			this.BackupGroup.Controls.Add(this.BackupLink);
			this.BackupGroup.Controls.Add(this.BackupButton);
			this.BackupGroup.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.BackupGroup.Location = new System.Drawing.Point(12, 99);
			this.BackupGroup.Name = "BackupGroup";
			this.BackupGroup.Size = new System.Drawing.Size(320, 76);
			this.BackupGroup.TabIndex = 3;
			this.BackupGroup.TabStop = false;
			this.BackupGroup.Text = "バックアップフォルダ";
			// 
			// BackupNoSelect
			// 
			this.BackupNoSelect.AutoSize = true;
			this.BackupNoSelect.Location = new System.Drawing.Point(10, 21);
			this.BackupNoSelect.Name = "BackupNoSelect";
			this.BackupNoSelect.Size = new System.Drawing.Size(44, 18);
			this.BackupNoSelect.TabIndex = 4;
			this.BackupNoSelect.Text = "未選択";
			// 
			// BackupLink
			// 
			this.BackupLink.AutoEllipsis = true;
			this.BackupLink.AutoSize = true;
			this.BackupLink.Location = new System.Drawing.Point(10, 21);
			this.BackupLink.MaximumSize = new System.Drawing.Size(308, 18);
			this.BackupLink.Name = "BackupLink";
			this.BackupLink.Size = new System.Drawing.Size(0, 18);
			this.BackupLink.TabIndex = 2;
			this.BackupLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkClicked);
			// 
			// BackupButton
			// 
			this.BackupButton.Location = new System.Drawing.Point(239, 47);
			this.BackupButton.Name = "BackupButton";
			this.BackupButton.Size = new System.Drawing.Size(75, 23);
			this.BackupButton.TabIndex = 0;
			this.BackupButton.Text = "選択";
			this.BackupButton.UseVisualStyleBackColor = true;
			this.BackupButton.Click += new System.EventHandler(this.BackupButton_Click);
			// 
			// MenuStrip
			// 
			this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.設定ToolStripMenuItem,
            this.toolStripSeparator1,
            this.バックアップフォルダを開くToolStripMenuItem,
            this.履歴を見るtoolStripMenuItem,
            this.toolStripSeparator2,
            this.終了ToolStripMenuItem});
			this.MenuStrip.Name = "MenuStrip";
			this.MenuStrip.Size = new System.Drawing.Size(187, 104);
			// 
			// 設定ToolStripMenuItem
			// 
			this.設定ToolStripMenuItem.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
			this.設定ToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.設定ToolStripMenuItem.Text = "設定";
			this.設定ToolStripMenuItem.Click += new System.EventHandler(this.設定ToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(183, 6);
			// 
			// バックアップフォルダを開くToolStripMenuItem
			// 
			this.バックアップフォルダを開くToolStripMenuItem.Enabled = false;
			this.バックアップフォルダを開くToolStripMenuItem.Name = "バックアップフォルダを開くToolStripMenuItem";
			this.バックアップフォルダを開くToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.バックアップフォルダを開くToolStripMenuItem.Text = "バックアップフォルダを開く";
			this.バックアップフォルダを開くToolStripMenuItem.Click += new System.EventHandler(this.バックアップフォルダを開くToolStripMenuItem_Click);
			// 
			// 履歴を見るtoolStripMenuItem
			// 
			this.履歴を見るtoolStripMenuItem.Name = "履歴を見るtoolStripMenuItem";
			this.履歴を見るtoolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.履歴を見るtoolStripMenuItem.Text = "履歴を見る";
			this.履歴を見るtoolStripMenuItem.Click += new System.EventHandler(this.履歴を見るtoolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(183, 6);
			// 
			// 終了ToolStripMenuItem
			// 
			this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
			this.終了ToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.終了ToolStripMenuItem.Text = "終了";
			this.終了ToolStripMenuItem.Click += new System.EventHandler(this.終了ToolStripMenuItem_Click);
			// 
			// NotifyIcon
			// 
			this.NotifyIcon.ContextMenuStrip = this.MenuStrip;
			this.NotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("NotifyIcon.Icon")));
			this.NotifyIcon.Text = "ふぁいるさーばんと";
			this.NotifyIcon.Visible = true;
			this.NotifyIcon.DoubleClick += new System.EventHandler(this.NotifyIcon_DoubleClick);
			// 
			// FileSystemWatcher
			// 
			this.FileSystemWatcher.EnableRaisingEvents = true;
			this.FileSystemWatcher.SynchronizingObject = this;
			this.FileSystemWatcher.Changed += new System.IO.FileSystemEventHandler(this.FileSystemWatcher_Changed);
			this.FileSystemWatcher.Created += new System.IO.FileSystemEventHandler(this.FileSystemWatcher_Created);
			this.FileSystemWatcher.Renamed += new System.IO.RenamedEventHandler(this.FileSystemWatcher_Renamed);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(344, 187);
			this.Controls.Add(this.BackupGroup);
			this.Controls.Add(this.CheckGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.Text = "ふぁいるさーばんと";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.CheckGroup.ResumeLayout(false);
			this.CheckGroup.PerformLayout();
			this.BackupGroup.ResumeLayout(false);
			this.BackupGroup.PerformLayout();
			this.MenuStrip.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.FileSystemWatcher)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button CheckButton;
		private System.Windows.Forms.GroupBox CheckGroup;
		private System.Windows.Forms.LinkLabel CheckLink;
		private System.Windows.Forms.GroupBox BackupGroup;
		private System.Windows.Forms.LinkLabel BackupLink;
		private System.Windows.Forms.Button BackupButton;
		private System.Windows.Forms.ContextMenuStrip MenuStrip;
		private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
		private System.Windows.Forms.NotifyIcon NotifyIcon;
		private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem バックアップフォルダを開くToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolTip ToolTip;
		private System.Windows.Forms.Label CheckNoSelect;
		private System.Windows.Forms.Label BackupNoSelect;
		private System.IO.FileSystemWatcher FileSystemWatcher;
		private System.Windows.Forms.ToolStripMenuItem 履歴を見るtoolStripMenuItem;
	}
}
