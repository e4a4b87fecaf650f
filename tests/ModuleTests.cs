/*
 * Runs the module as the game would. It is loaded once into a shared static, and each test writes
 * a Settings.xml under a fresh temporary game root. The test then starts a game and checks the
 * five values the stat update leaves on properties that all start at 1.
 */
using System.IO;
using System.Xml.Serialization;
using ActionCombat;
using SandBox;
using TaleWorlds.Library;
using TaleWorlds.MountAndBlade;
using Xunit;

namespace Tests {
    // One class: Main.CurrentSettings is static, and the module is loaded once, as the game does.
    public class ModuleTests {
        private static readonly Main Module = Load();

        private static Main Load() {
            var module = new Main();
            module.OnSubModuleLoad();
            return module;
        }

        private static string StartGame(string settingsText) {
            // A random root per call gives each test its own Modules/ActionCombat/Settings.xml,
            // and it must be set before OnGameStart is called.
            BasePath.Name = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var folder = Directory.CreateDirectory(Path.Combine(BasePath.Name, "Modules", "ActionCombat"));
            var path = Path.Combine(folder.FullName, "Settings.xml");
            File.WriteAllText(path, settingsText);
            Module.OnGameStart(null, null);
            return path;
        }

        private static float[] Update(Agent agent) {
            var p = new AgentDrivenProperties {MaxSpeedMultiplier = 1, CombatMaxSpeedMultiplier = 1,
                SwingSpeedMultiplier = 1, ThrustOrRangedReadySpeedMultiplier = 1, TopSpeedReachDuration = 1};
            new SandboxAgentStatCalculateModel().UpdateAgentStats(agent, p);
            // The order is max speed, combat max speed, swing, thrust or ranged ready, and top
            // speed reach duration, and the expected arrays follow it.
            return new[] {p.MaxSpeedMultiplier, p.CombatMaxSpeedMultiplier, p.SwingSpeedMultiplier,
                p.ThrustOrRangedReadySpeedMultiplier, p.TopSpeedReachDuration};
        }

        [Fact]
        public void SettingsFileScalesAgentsAndMissingFieldsKeepDefaults() {
            StartGame("<Settings><MovementMultiplier>2</MovementMultiplier>" +
                "<MountSpeedMultiplier>0.5</MountSpeedMultiplier></Settings>");

            // The file sets movement to 2 and mount speed to 0.5, so the first two values become 2
            // for the human and 0.5 for the mount. Swing 1.1 and reach 0.6 match the
            // unreadable-file test.
            Assert.Equal(new[] {2f, 2f, 1.1f, 1.1f, 0.6f}, Update(new Agent {IsHuman = true}));
            Assert.Equal(new[] {0.5f, 0.5f, 1f, 1f, 1.25f}, Update(new Agent {IsMount = true}));
        }

        [Fact]
        public void UnreadableSettingsFileFallsBackToDefaultsAndIsRewritten() {
            var path = StartGame(new string('#', 2000));

            Assert.Equal(new[] {1.35f, 1.35f, 1.1f, 1.1f, 0.6f}, Update(new Agent {IsHuman = true}));
            Assert.DoesNotContain("#", File.ReadAllText(path));
            Main.Settings written;
            using (var stream = File.OpenRead(path)) {
                written = (Main.Settings)new XmlSerializer(typeof(Main.Settings)).Deserialize(stream);
            }
            // Each public field read back must equal a freshly built Settings, so the rewritten
            // file holds only defaults.
            foreach (var field in typeof(Main.Settings).GetFields()) {
                Assert.Equal(field.GetValue(new Main.Settings()), field.GetValue(written));
            }
        }
    }
}
