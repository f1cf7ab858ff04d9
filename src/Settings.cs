/*
 * Holds the watch folder, backup folder and last-run version in a serializable object exposed
 * through the static Instance. Static pairs save Instance to and load it from a per-user config
 * file, in binary or XML form, or from a registry key under the current user. A load replaces
 * Instance only after a full successful deserialization, and a failed file load deletes the file
 * so later runs start from defaults. Binary loads restrict deserialization to the Settings type
 * through SettingsBinder.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace FileServant {
	/// <summary>
	/// 設定ファイルのクラス。
	/// </summary>
	[Serializable]
	public class Settings {
		[NonSerialized]
		private static Settings _instance;
		private string watchFolder;
		private string backupFolder;
		private string version;
		public string WatchFolder {
			get {
				return watchFolder;
			}
			set {
				watchFolder = value;
			}
		}
		public string BackupFolder {
			get {
				return backupFolder;
			}
			set {
				backupFolder = value;
			}
		}
		public string Version {
			get {
				return version;
			}
			set {
				version = value;
			}
		}

		/// <summary>
		/// Empty strings let MainForm call BackupFolder.Equals and Directory.Exists without null
		/// checks; a null Version marks a first run.
		/// </summary>
		public Settings() {
			WatchFolder = "";
			BackupFolder = "";
			Version = null;
		}
		/// <summary>
		/// シリアル化/デシリアル化の対象としないプロパティ
		/// </summary>
		[XmlIgnore]
		public static Settings Instance {
			get {
				// The first access creates a default instance, so Instance is non-null unless null
				// is assigned to it.
				if (_instance == null) {
					_instance = new Settings();
				}
				return _instance;
			}
			set {
				_instance = value;
			}
		}
		/// <summary>
		/// XMLファイルから復元する。
		/// </summary>
		public static void LoadFromXmlFile() {
			string fileName = GetSettingPath();

			//ファイルが無い・壊れている場合は何もしない
			try {
				using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
					//XmlSerializerオブジェクトを作成
					//SettingsオブジェクトのXMLシリアル化を取得するためのXmlSerializerを作成する
					var serializer = new XmlSerializer(typeof(Settings));

					//デシリアル化して、Settingsオブジェクトを取得
					// Instance is replaced only after a full successful read; on failure it keeps
					// its current value.
					Instance = (Settings)serializer.Deserialize(fs);
				}
			} catch {
				// Any failure, including a missing or unreadable file, lands here; File.Delete
				// does not throw for a missing file.
				File.Delete(fileName);
			}
		}
		/// <summary>
		/// XMLファイルに保存する。
		/// </summary>
		public static void SaveToXmlFile() {
			var fileName = GetSettingPath();

			//ファイルが存在していたら削除する
			File.Delete(fileName);

			//ファイルを開く
			using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write)) {
				//XmlSerializerオブジェクトを作成
				//Settingsオブジェクトを渡してシリアル化できるようにXmlSerializerを作成する
				var serializer = new XmlSerializer(typeof(Settings));
				//シリアル化し、XMLファイルに保存する
				serializer.Serialize(fs, Instance);
			}
		}
		/// <summary>
		/// バイナリファイルから復元する。
		/// </summary>
		public static void LoadFromBinaryFile() {
			string fileName = GetSettingPath();

			//ファイルが無い、壊れている場合は何もしない
			try {
				using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
					var formatter = new BinaryFormatter();
					// The binder makes deserialization of any type other than Settings throw,
					// which the catch below turns into deleting the file.
					formatter.Binder = new SettingsBinder();
					Instance = (Settings)formatter.Deserialize(fs);
				}
			} catch {
				File.Delete(fileName);
			}
		}
		/// <summary>
		/// バイナリファイルに保存する。
		/// </summary>
		public static void SaveToBinaryFile() {
			var fileName = GetSettingPath();

			//ファイルが存在していたら削除する
			File.Delete(fileName);

			//ファイルを開く
			using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write)) {
				var formatter = new BinaryFormatter();
				//シリアル化し、バイナリファイルに保存する
				formatter.Serialize(fs, Instance);
			}
		}
		/// <summary>
		/// レジストリから復元する。
		/// </summary>
		public static void LoadFromRegistry() {
			var formatter = new BinaryFormatter();
			formatter.Binder = new SettingsBinder();
			//レジストリを開く（なければ新規作成する）
			using (RegistryKey rkey = GetSettingRegistry()) {
				//値を取得する
				var bin = (byte[])rkey.GetValue("");

				// A key with no value yet, before the first save, leaves Instance as it is.
				if (bin == null) {
					return;
				}
				//デシリアライズ
				using (var ms = new MemoryStream(bin, false)) {
					// Unlike the file loads, a deserialization failure here is not caught and
					// reaches the caller.
					Instance = (Settings)formatter.Deserialize(ms);
				}
			}
		}
		/// <summary>
		/// レジストリに保存する。
		/// </summary>
		public static void SaveToRegistry() {
			//Windowsレジストリに保存する。
			using (var ms = new MemoryStream()) {
				var formatter = new BinaryFormatter();
				//シリアル化
				formatter.Serialize(ms, Instance);
				//レジストリを開く（なければ新規作成する）
				using (RegistryKey rkey = GetSettingRegistry()) {
					//値を設定する
					rkey.SetValue("", ms.ToArray());
				}
			}
		}
		private static string GetSettingPath() {
			// The path has the form ApplicationData\CompanyName\ProductName\ProductName.config;
			// CreateDirectory makes any missing folders and does nothing when they exist.
			string basepath = Environment.GetFolderPath(
				Environment.SpecialFolder.ApplicationData);
			//保存先のファイル名
			var fileName = Path.Combine(basepath,
				System.Windows.Forms.Application.CompanyName + "\\" +
				System.Windows.Forms.Application.ProductName + "\\"
				+ System.Windows.Forms.Application.ProductName + ".config");
			//保存先のボルダの作成
			Directory.CreateDirectory(Path.GetDirectoryName(fileName));
			return fileName;
		}
		/// <summary>
		/// CreateSubKey opens the key or creates it if absent; callers dispose the returned key.
		/// </summary>
		private static RegistryKey GetSettingRegistry() {
			//レジストリの作成
			return Registry.CurrentUser.CreateSubKey("Software\\" +
				System.Windows.Forms.Application.CompanyName + "\\" + System.Windows.Forms.Application.ProductName);
		}

		/// <summary>
		/// 復元できる型をSettingsに限定する。
		/// </summary>
		private sealed class SettingsBinder : SerializationBinder {
			public override Type BindToType(string assemblyName, string typeName) {
				// Only the full type name is compared and the assembly name is ignored; any other
				// type name, including nested object types, throws.
				if (typeName == typeof(Settings).FullName) {
					return typeof(Settings);
				}
				throw new SerializationException("許可されていない型です: " + typeName);
			}
		}
	}
}
