/*
 * Starts the application as a single instance guarded by a named mutex, shows a message and
 * returns if another instance holds it, installs handlers that report UI-thread and unhandled
 * exceptions in a message box, then runs MainForm.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace FileServant {
	static class Program {
		/// <summary>
		/// Held in a static field so the mutex stays referenced while Application.Run is executing.
		/// </summary>
		private static Mutex _mutex;
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() {
			_mutex = new Mutex(false, "FileServant");
			// A zero timeout makes WaitOne return at once, false when another process owns the
			// mutex.
			if (!_mutex.WaitOne(0, false)) {
				MessageBox.Show("このアプリケーションは多重起動できません。。", MainForm.Title,
			MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			/*
			この時点では、Form のコンストラクタはスレッド起動前の 1 スレッド状態のため、
			ここでアンハンドルドエラー用のイベントハンドラを追加します。
			Windows 98/Me の場合、コンストラクタでイベントハンドラを登録すると、
			初期化中はエラーを検出できないようです。
			*/
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
			Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Application_UnhandledException);

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());

		}
		public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {

			//UI スレッドで発生した例外を通知
			ShowErrorMessage(e.Exception, "Application_ThreadExceptionによる例外通知です。");
		}
		public static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
			// ExceptionObject need not be an Exception; in that case nothing is shown.
			var err = e.ExceptionObject as Exception;
			//例外
			if (err != null) {
				ShowErrorMessage(err, "Application_UnhandledExceptionによる例外通知です。");
			}
		}

		/// <summary>
		/// The text is the caller's note, a fixed Japanese notice, then the exception message, its
		/// full type name and stack trace.
		/// </summary>
		public static void ShowErrorMessage(Exception ex, string extraMessage) {
			var buf = new System.Text.StringBuilder();
			buf.Append(extraMessage);
			buf.Append(" \n――――――――\n\n" +
					 "エラーが発生しました。\n" +
					 "お手数をおかけしますが、開発元にお知らせください\n\n【エラー内容】\n");
			buf.Append(ex.Message);
			buf.Append("\n\n【エラー名】\n");
			buf.Append(ex.GetType().FullName);
			buf.Append("\n\n【スタックトレース】\n");
			buf.Append(ex.StackTrace);

			MessageBox.Show(buf.ToString());
		}
	}
}
