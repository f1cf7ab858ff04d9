/*
 * Keeps a tray-resident form that watches one folder and copies each file created, changed or
 * renamed there into a chosen backup folder, appending a line to History.csv in that folder for
 * each copy. The constructor loads Settings.Instance from the binary file, restores both folder
 * selections that still exist on disk, and opens the Readme when the stored version differs from
 * the running one. Settings.Instance is the shared state: the selection buttons and link labels
 * write it, and every watcher handler reads BackupFolder at the moment of the event. Closing the
 * window only hides it, while the tray menu's exit sets endFlag so FormClosing saves the settings.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace FileServant {
	public partial class MainForm : Form {
		/// <summary>
		/// Created inside the backup folder by Write and opened by the history menu item, so it
		/// follows the backup folder whenever that changes.
		/// </summary>
		private const string HistoryFileName = "History.csv";
		public const string Title = "ふぁいるさーばんと";
		private bool endFlag = false;  //タスクトレイの終了フラグ
		private int WM_SYSCOMMAND = 0x0112; //要はウィンドウメッセージの察知
		private IntPtr SC_MINIMIZE = new IntPtr(0xF020);  //最小化指示のウィンドウメッセージ定数

		public MainForm() {
			InitializeComponent();
			// With the form as SynchronizingObject, watcher events run on the UI thread, which
			// lets the handlers touch NotifyIcon and the controls directly.
			FileSystemWatcher.SynchronizingObject = this;
			try {
				Settings.LoadFromBinaryFile();
				// Directory.Exists is false for the empty strings of a fresh Settings, so on a
				// first run both "未選択" labels stay visible and the watcher is not pointed
				// anywhere.
				if (Directory.Exists(Settings.Instance.WatchFolder)) {
					CheckNoSelect.Visible = false;
					CheckLink.Text = Settings.Instance.WatchFolder;
					FileSystemWatcher.Path = Settings.Instance.WatchFolder;
					this.ToolTip.SetToolTip(CheckLink, Settings.Instance.WatchFolder);
					FileSystemWatcher.SynchronizingObject = this;
					FileSystemWatcher.EnableRaisingEvents = true;
				}
				if (Directory.Exists(Settings.Instance.BackupFolder)) {
					// The history and open-backup items are enabled only here and after a backup
					// folder is chosen, because both act on that folder.
					履歴を見るtoolStripMenuItem.Enabled = true;
					バックアップフォルダを開くToolStripMenuItem.Enabled = true;
					BackupNoSelect.Visible = false;
					BackupLink.Text = Settings.Instance.BackupFolder;
					this.ToolTip.SetToolTip(BackupLink, Settings.Instance.BackupFolder);
				}

				// The version is the file version of the running assembly, compared as a plain
				// string with the stored one.
				var versionString = System.Diagnostics.FileVersionInfo.GetVersionInfo(
					System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
				if (Settings.Instance.Version == null) {
					Settings.Instance.Version = versionString;
					OpenReadme();
				} else if (!Settings.Instance.Version.Equals(versionString)) {
					Settings.Instance.Version = versionString;
					OpenReadme();
				}
			} catch {
				//なにもしない
			}
		}
		/// <summary>
		/// Readme.txtを開く
		/// </summary>
		private void OpenReadme() {
			// The Readme is looked up in the current working directory; if it is absent nothing
			// happens.
			var rFile = Path.Combine(Directory.GetCurrentDirectory(), "Readme.txt");
			if (File.Exists(rFile)) {
				System.Diagnostics.Process.Start(rFile);
			}
		}

		/// <summary>
		/// 最小化の指示を受けたらフォームを隠す
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m) {
			//ウィンドウメッセージチェック
			if (m.Msg == WM_SYSCOMMAND && m.WParam == SC_MINIMIZE) {
				// Hiding instead of passing the message on skips the minimize, so the form leaves
				// the taskbar and is reached again only through the tray icon.
				this.Hide();
			} else {
				base.WndProc(ref m);
			}
		}
		/// <summary>
		/// 終了クリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void 終了ToolStripMenuItem_Click(object sender, EventArgs e) {
			// endFlag must be set before Close, otherwise MainForm_FormClosing cancels the close
			// and only hides the form.
			this.endFlag = true;    //フラグをセット
			NotifyIcon.Visible = false;
			Close();
		}
		/// <summary>
		/// タスクトレイアイコンをダブルクリックしたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NotifyIcon_DoubleClick(object sender, EventArgs e) {
			this.Visible = true;
			//フォームを最小化しているなら
			if (WindowState == FormWindowState.Minimized) {
				WindowState = FormWindowState.Normal;
			}
			this.Activate();
		}

		/// <summary>
		/// 監視フォルダ選択ボタンが押されたイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CheckButton_Click(object sender, EventArgs e) {
			// ダイアログのインスタンスを生成
			var dialog = new FolderBrowserDialog();

			// ダイアログの説明文を指定
			dialog.Description = "監視するフォルダを指定してください。";
			//ディレクトリを指定
			dialog.RootFolder = Environment.SpecialFolder.Desktop;
			// 初期選択するパスを指定
			dialog.SelectedPath = @"C:\Windows";
			// 新規フォルダの作成ボタンを表示（デフォルトはTrue）
			dialog.ShowNewFolderButton = true;


			// ダイアログを表示
			if (dialog.ShowDialog(this) == DialogResult.OK) {
				// Equals is an ordinal, case-sensitive comparison, so only an identical path
				// string is refused.
				if (!Settings.Instance.BackupFolder.Equals(dialog.SelectedPath)) {
					CheckNoSelect.Visible = false;
					Settings.Instance.WatchFolder = dialog.SelectedPath;
					CheckLink.Text = dialog.SelectedPath;
					// Setting Path and then EnableRaisingEvents starts watching the new folder at
					// once, replacing any earlier one.
					FileSystemWatcher.Path = dialog.SelectedPath;
					this.ToolTip.SetToolTip(CheckLink, dialog.SelectedPath);
					FileSystemWatcher.SynchronizingObject = this;
					FileSystemWatcher.EnableRaisingEvents = true;
				} else {
					MessageBox.Show("指定したフォルダがバックアップフォルダと同一です。",
					Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			// ダイアログを開放
			dialog.Dispose();

		}

		/// <summary>
		/// バックアップ先フォルダが押されたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BackupButton_Click(object sender, EventArgs e) {
			// ダイアログのインスタンスを生成
			var dialog = new FolderBrowserDialog();

			// ダイアログの説明文を指定
			dialog.Description = "バックアップ先フォルダを指定してください。";
			//ディレクトリを指定
			dialog.RootFolder = Environment.SpecialFolder.Desktop;
			// 初期選択するパスを指定
			dialog.SelectedPath = @"C:\Windows";
			// 新規フォルダの作成ボタンを表示（デフォルトはTrue）
			dialog.ShowNewFolderButton = true;


			// ダイアログを表示
			if (dialog.ShowDialog(this) == DialogResult.OK) {
				if (!Settings.Instance.WatchFolder.Equals(dialog.SelectedPath)) {
					BackupNoSelect.Visible = false;
					// BackupFolder must be set before the Write call below, since Write builds the
					// history path from it.
					Settings.Instance.BackupFolder = dialog.SelectedPath;
					BackupLink.Text = dialog.SelectedPath;
					バックアップフォルダを開くToolStripMenuItem.Enabled = true;
					履歴を見るtoolStripMenuItem.Enabled = true;
					Write(DateTime.Now.ToString() + ",バックアップフォルダ指定");
					this.ToolTip.SetToolTip(BackupLink, dialog.SelectedPath);
				} else {
					MessageBox.Show("指定したフォルダが監視フォルダと同一です。",
					Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			// ダイアログを開放
			dialog.Dispose();

		}

		/// <summary>
		/// バックアップフォルダを開く
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void バックアップフォルダを開くToolStripMenuItem_Click(object sender, EventArgs e) {
			// The label text is used as the folder; the handlers keep it equal to
			// Settings.Instance.BackupFolder.
			if (Directory.Exists(BackupLink.Text)) {
				System.Diagnostics.Process.Start(BackupLink.Text);
			} else {
				MessageBox.Show("指定したフォルダが存在しませんでした。",
				Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// A missing folder resets the backup selection to its unselected state, the same
				// reset LinkClicked performs for the backup link.
				BackupLink.LinkVisited = false;
				BackupLink.Text = "";
				Settings.Instance.BackupFolder = "";
				this.ToolTip.SetToolTip(BackupLink, "");
				BackupNoSelect.Visible = true;
				バックアップフォルダを開くToolStripMenuItem.Enabled = false;
				履歴を見るtoolStripMenuItem.Enabled = false;

			}
		}

		/// <summary>
		/// 履歴ファイルを見る
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void 履歴を見るtoolStripMenuItem_Click(object sender, EventArgs e) {
			var file = Path.Combine(Settings.Instance.BackupFolder, HistoryFileName);
			if (File.Exists(file)) {
				System.Diagnostics.Process.Start(file);
			}
		}

		/// <summary>
		/// リンクラベルがクリックされたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// Both link labels share this handler; the sender decides which folder is opened or
			// cleared.
			LinkLabel linkLabel = (LinkLabel)sender;
			var fileName = linkLabel.Text;
			if (Directory.Exists(fileName)) {
				linkLabel.LinkVisited = true;
				System.Diagnostics.Process.Start(fileName);
			} else {
				MessageBox.Show("指定したフォルダが存在しませんでした。",
				Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				linkLabel.LinkVisited = false;
				linkLabel.Text = "";
				this.ToolTip.SetToolTip(linkLabel, "");
				// Reference comparison picks the backup side; otherwise the watch side is cleared
				// and the watcher stops raising events.
				if (linkLabel == BackupLink) {
					BackupNoSelect.Visible = true;
					Settings.Instance.BackupFolder = "";
					バックアップフォルダを開くToolStripMenuItem.Enabled = false;
					履歴を見るtoolStripMenuItem.Enabled = false;
				} else {
					CheckNoSelect.Visible = true;
					Settings.Instance.WatchFolder = "";
					FileSystemWatcher.EnableRaisingEvents = false;
				}
			}
		}

		/// <summary>
		/// ファイル更新イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FileSystemWatcher_Changed(object sender, FileSystemEventArgs e) {
			// Without an existing backup folder the event is ignored, so nothing is copied or
			// logged.
			if (Directory.Exists(Settings.Instance.BackupFolder)) {
				try {
					// The copy overwrites a backup of the same name; any exception, such as a file
					// still locked by its writer, skips the log line and the balloon.
					File.Copy(e.FullPath, Path.Combine(Settings.Instance.BackupFolder, e.Name), true);
					var buf = new StringBuilder();
					// A history line reads as "last write time,ファイル更新,full path".
					buf.Append(File.GetLastWriteTime(e.FullPath).ToString());
					buf.Append(",ファイル更新,");
					buf.Append(e.FullPath);
					Write(buf.ToString());
					this.NotifyIcon.ShowBalloonTip(1000, Title, e.Name + ":ファイル更新", ToolTipIcon.Info);
				} catch {
					//なにもしない
				}
			}
		}

		/// <summary>
		/// ファイル作成イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FileSystemWatcher_Created(object sender, FileSystemEventArgs e) {
			if (Directory.Exists(Settings.Instance.BackupFolder)) {
				try {
					File.Copy(e.FullPath, Path.Combine(Settings.Instance.BackupFolder, e.Name), true);
					var buf = new StringBuilder();
					// Created events log the file's creation time rather than its last write time.
					buf.Append(File.GetCreationTime(e.FullPath).ToString());
					buf.Append(",ファイル作成,");
					buf.Append(e.FullPath);
					Write(buf.ToString());
					this.NotifyIcon.ShowBalloonTip(1000, Title, e.Name + ":ファイル作成", ToolTipIcon.Info);
				} catch {
					//なにもしない
				}
			}
		}

		/// <summary>
		/// ファイル名変更イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FileSystemWatcher_Renamed(object sender, RenamedEventArgs e) {
			if (Directory.Exists(Settings.Instance.BackupFolder)) {
				try {
					// The file is copied under its new name; a backup made under the old name
					// stays in place.
					File.Copy(e.FullPath, Path.Combine(Settings.Instance.BackupFolder, e.Name), true);
					var buf = new StringBuilder();
					buf.Append(File.GetLastWriteTime(e.FullPath).ToString());
					buf.Append(",ファイル名変更,");
					buf.Append(e.OldFullPath);
					buf.Append("→");
					buf.Append(e.FullPath);
					Write(buf.ToString());
					this.NotifyIcon.ShowBalloonTip(1000, Title, e.Name + ":ファイル変更", ToolTipIcon.Info);
				} catch {
					//なにもしない
				}
			}
		}
		/// <summary>
		/// Each call opens the history file in append mode, creating it if absent, writes one
		/// Shift_JIS line and closes it again.
		/// </summary>
		private void Write(string message) {
			using (StreamWriter sw = new StreamWriter(Path.Combine(Settings.Instance.BackupFolder, HistoryFileName),
					true, Encoding.GetEncoding("shift_jis"))) {
				//StreamWriteにおいて改行コードはCr+Lf
				sw.WriteLine(message);
			}
		}
		/// <summary>
		/// Formが閉じるとき、終了フラグオンならば設定を保存する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
			if (this.endFlag || e.CloseReason != CloseReason.UserClosing) {
				// Settings are saved on an exit through the tray menu and when Windows or the
				// system closes the form, such as at log off or shutdown.
				Settings.SaveToBinaryFile();
			} else {
				// Any other user close, such as the title bar button, is cancelled and the form
				// only hidden, so the app keeps watching from the tray.
				e.Cancel = true;
				this.Visible = false;
			}
		}

		/// <summary>
		/// 表示クリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void 設定ToolStripMenuItem_Click(object sender, EventArgs e) {
			// Brings the hidden or minimized form back the same way as a double click on the tray
			// icon.
			this.Visible = true;
			//フォームを最小化しているなら
			if (WindowState == FormWindowState.Minimized) {
				WindowState = FormWindowState.Normal;
			}
			this.Activate();
		}


	}
}
