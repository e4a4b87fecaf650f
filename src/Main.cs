/*
 * Loads combat tuning multipliers from Settings.xml in the module folder into a static Settings
 * instance that the Harmony patches read. OnSubModuleLoad installs the patches, and OnGameStart
 * then fills CurrentSettings, using the defaults and rewriting the file when it cannot be read.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using HarmonyLib;
using TaleWorlds.Core;
using TaleWorlds.Library;
using TaleWorlds.MountAndBlade;

namespace ActionCombat {
    public class Main : MBSubModuleBase {
        /// <summary>
        /// This stays null until OnGameStart runs, and the stat patch reads it without a null
        /// check.
        /// </summary>
        public static Settings CurrentSettings;

        // OnSubModuleLoad is the entry point for the mod and we use it to initiate the Harmony patches
        protected override void OnSubModuleLoad() {
            Harmony.DEBUG = false;
            var harmony = new Harmony("com.example.bannerlordmods.ActionCombat");
            // PatchAll applies every [HarmonyPatch] class in this assembly, including the agent
            // stat postfix.
            harmony.PatchAll();
            base.OnSubModuleLoad();
        }

        private void DeserializeObject(string filename) {
            using (Stream fileStream = new FileStream(filename, FileMode.Open)) {
                var serializer = new XmlSerializer(typeof(Settings));
                // XmlSerializer only sets the members it finds, so elements missing from the file
                // keep their field initializer defaults.
                CurrentSettings = (Settings)serializer.Deserialize(fileStream);
            }
        }

        // OnGameStart loads the settings file, or uses and writes the default settings if it can't be read
        protected override void OnGameStart(Game game, IGameStarter gameStarterObject) {
            try {
                DeserializeObject(Path.Combine(BasePath.Name, "Modules", "ActionCombat", "Settings.xml"));
            } catch {
                CurrentSettings = new Settings();
                SerializeObject(Path.Combine(BasePath.Name, "Modules", "ActionCombat", "Settings.xml"));
            }
        }

        private void SerializeObject(string filename) {
            var serializer = new XmlSerializer(typeof(Settings));

            // CloseOutput lets Close also release the FileStream.
            XmlWriter xmlWriter = XmlWriter.Create(new FileStream(filename, FileMode.Create),
                new XmlWriterSettings {Indent = true, IndentChars = "\t", OmitXmlDeclaration = true, CloseOutput = true});
            serializer.Serialize(xmlWriter, new Settings());
            xmlWriter.Close();
        }

        public class Settings {
            public float MovementMultiplier = 1.35f;
            public float SwingMultiplier = 1.1f;
            public float RangedReadyMultiplier = 1.1f;
            public float SpeedReachDurationMultiplier = 0.6f;
            public float MountSpeedMultiplier = 0.95f;
            public float MountedSpeedReachDurationMultiplier = 1.25f;
        }
    }
}
