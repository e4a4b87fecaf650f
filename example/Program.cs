/*
 * Runs the module outside a game. It loads the module and starts a game with null arguments. Then,
 * for a human and for a mount, it runs the stat update on properties whose fields all start at 1
 * and prints each field's name and resulting value on one line.
 */
using System;
using ActionCombat;
using SandBox;
using TaleWorlds.MountAndBlade;

namespace Example {
    // Plays the game's part: loads the module, starts a game, and updates one human and one mount.
    internal static class Program {
        private static void Main() {
            var module = new Main();
            module.OnSubModuleLoad();
            module.OnGameStart(null, null);
            Print("Human", new Agent {IsHuman = true});
            Print("Mount", new Agent {IsMount = true});
        }

        private static void Print(string name, Agent agent) {
            // Every field starts at 1, so any printed value other than 1 shows what the update
            // changed.
            var properties = new AgentDrivenProperties {MaxSpeedMultiplier = 1, CombatMaxSpeedMultiplier = 1,
                SwingSpeedMultiplier = 1, ThrustOrRangedReadySpeedMultiplier = 1, TopSpeedReachDuration = 1};
            new SandboxAgentStatCalculateModel().UpdateAgentStats(agent, properties);
            Console.Write(name + ":");
            foreach (var field in typeof(AgentDrivenProperties).GetFields()) {
                Console.Write($" {field.Name} {field.GetValue(properties)}");
            }
            Console.WriteLine();
        }
    }
}
