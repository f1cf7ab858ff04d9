/*
 * Drives a MainForm window against fresh temporary watch and backup folders. It checks that
 * creating, changing and renaming a file is copied into the backup folder and logged to
 * History.csv there. The checks poll while the form keeps handling its events. Settings pass
 * through the static Settings.Instance, which each test saves to or loads from the binary store,
 * so the tests share that state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace FileServant.Tests {
	[TestFixture]
	public class MainFormTest {
		/// <summary>
		/// Each test gets its own folders, named by a new GUID so runs never collide, and TearDown
		/// deletes them recursively.
		/// </summary>
		private string watch;
		private string backup;

		[SetUp]
		public void SetUp() {
			watch = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
			backup = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
		}

		[TearDown]
		public void TearDown() {
			Directory.Delete(watch, true);
			Directory.Delete(backup, true);
		}

		[Test]
		public void CopiesAndLogsCreatedChangedAndRenamedFiles() {
			// Saving and then resetting Instance means the form must read WatchFolder and
			// BackupFolder back from the binary file, not from the object in memory.
			Settings.Instance = new Settings { WatchFolder = watch, BackupFolder = backup };
			Settings.SaveToBinaryFile();
			Settings.Instance = new Settings();
			var file = Path.Combine(watch, "a.txt");
			var renamed = Path.Combine(watch, "b.txt");
			using (var form = new MainForm()) {
				form.Show();
				File.Create(file).Dispose();
				// Matching through Environment.NewLine requires the entry to end right after the
				// full path.
				Assert.IsTrue(Pump(() => History().Contains(",ファイル作成," + file + Environment.NewLine)
					&& File.Exists(Path.Combine(backup, "a.txt"))));
				File.WriteAllText(file, "更新");
				Assert.IsTrue(Pump(() => History().Contains(",ファイル更新," + file + Environment.NewLine)
					&& File.ReadAllText(Path.Combine(backup, "a.txt")) == "更新"));
				// Mono の File.Move はリンクと削除で移動するため、rename(2) を行う mv で名前を変更する
				Process.Start("mv", file + " " + renamed).WaitForExit();
				// A rename entry is expected to hold the old and new full paths joined by an
				// arrow.
				Assert.IsTrue(Pump(() => History().Contains(",ファイル名変更," + file + "→" + renamed + Environment.NewLine)
					&& File.Exists(Path.Combine(backup, "b.txt"))));
			}
			// After the form is disposed, Settings.Instance.Version must equal the assembly's file
			// version.
			var version = FileVersionInfo.GetVersionInfo(typeof(MainForm).Assembly.Location).FileVersion;
			Assert.AreEqual(version, Settings.Instance.Version);
		}

		[Test]
		public void CloseHidesAndExitOrShutdownSavesSettings() {
			using (var form = new MainForm()) {
				form.Show();
				// A plain Close is expected only to hide the form, leaving it undisposed.
				form.Close();
				Assert.IsFalse(form.Visible);
				Assert.IsFalse(form.IsDisposed);
				Settings.Instance.WatchFolder = watch;
				// The private menu item is reached by reflection, and PerformClick raises its
				// Click as a user would.
				var exit = (ToolStripMenuItem)typeof(MainForm).GetField("終了ToolStripMenuItem",
					BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				exit.PerformClick();
				Assert.IsTrue(form.IsDisposed);
			}
			Settings.Instance = new Settings();
			Settings.LoadFromBinaryFile();
			Assert.AreEqual(watch, Settings.Instance.WatchFolder);

			// ログオフやシャットダウンでは閉じるのを止めず、設定を保存する
			using (var form = new MainForm()) {
				Settings.Instance.BackupFolder = backup;
				// Invoking OnFormClosing directly simulates a shutdown without really closing the
				// form.
				var closing = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
				typeof(Form).GetMethod("OnFormClosing", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(form, new object[] { closing });
				Assert.IsFalse(closing.Cancel);
			}
			Settings.Instance = new Settings();
			Settings.LoadFromBinaryFile();
			Assert.AreEqual(backup, Settings.Instance.BackupFolder);
		}

		private string History() {
			var path = Path.Combine(backup, "History.csv");
			// A missing file yields an empty string, so Pump keeps waiting until the form writes
			// the log. The file is decoded as Shift_JIS so the Japanese entries compare correctly.
			return File.Exists(path) ? File.ReadAllText(path, Encoding.GetEncoding("shift_jis")) : "";
		}

		/// <summary>
		/// Checks done about every 50 ms for up to 10 seconds, running DoEvents between checks. The
		/// final call's result is returned, so a timeout fails the caller's Assert.
		/// </summary>
		private static bool Pump(Func<bool> done) {
			var stopwatch = Stopwatch.StartNew();
			while (!done() && stopwatch.Elapsed.TotalSeconds < 10) {
				Application.DoEvents();
				Thread.Sleep(50);
			}
			return done();
		}
	}
}
