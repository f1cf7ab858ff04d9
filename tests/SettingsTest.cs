/*
 * Checks that each of the three Settings stores brings back all three fields through the static
 * Instance. It also checks that loading broken, foreign or absent data leaves the current Instance
 * object in place. Private helpers are reached by reflection to plant bad data where the loaders
 * read.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
using NUnit.Framework;

namespace FileServant.Tests {
	[TestFixture]
	public class SettingsTest {
		[Test]
		public void EachStoreBringsBackTheSettings() {
			// Each pair is a save followed by its matching load, and Instance is reset between
			// them so values can only come from the store.
			var stores = new[] {
				new Action[] { Settings.SaveToBinaryFile, Settings.LoadFromBinaryFile },
				new Action[] { Settings.SaveToXmlFile, Settings.LoadFromXmlFile },
				new Action[] { Settings.SaveToRegistry, Settings.LoadFromRegistry },
			};
			foreach (var store in stores) {
				Settings.Instance = new Settings { WatchFolder = "監視", BackupFolder = "バックアップ", Version = "1.2.3.4" };
				store[0]();
				Settings.Instance = new Settings();
				store[1]();
				Assert.AreEqual("監視", Settings.Instance.WatchFolder);
				Assert.AreEqual("バックアップ", Settings.Instance.BackupFolder);
				Assert.AreEqual("1.2.3.4", Settings.Instance.Version);
			}
		}

		[Test]
		public void BrokenForeignOrMissingSettingsKeepInstance() {
			// Both file stores use this path, and the test expects each loader to delete it when
			// unreadable.
			var path = (string)typeof(Settings).GetMethod("GetSettingPath", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			var kept = Settings.Instance = new Settings();
			File.WriteAllText(path, "<Settings>");
			Settings.LoadFromXmlFile();
			Assert.IsFalse(File.Exists(path));
			Assert.AreSame(kept, Settings.Instance);

			using (var fs = File.Create(path)) {
				// Foreign is valid binary data of the wrong type, and Deserialized staying false
				// shows it was rejected before any instance was rebuilt.
				new BinaryFormatter().Serialize(fs, new Foreign());
			}
			Settings.LoadFromBinaryFile();
			Assert.IsFalse(Foreign.Deserialized);
			Assert.IsFalse(File.Exists(path));
			Assert.AreSame(kept, Settings.Instance);

			// まだ一度も保存していないレジストリキーには値がない
			using (var key = (RegistryKey)typeof(Settings).GetMethod("GetSettingRegistry", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null)) {
				// Passing false makes the delete succeed even when no value exists.
				key.DeleteValue("", false);
			}
			Settings.LoadFromRegistry();
			Assert.AreSame(kept, Settings.Instance);
		}

		[Serializable]
		private class Foreign {
			/// <summary>
			/// Set by the OnDeserialized callback and never reset, so it records whether any
			/// Foreign was ever rebuilt.
			/// </summary>
			public static bool Deserialized;

			[OnDeserialized]
			private void Done(StreamingContext context) {
				Deserialized = true;
			}
		}
	}
}
