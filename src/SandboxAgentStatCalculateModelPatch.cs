/*
 * Adds a postfix to the sandbox agent stat model that scales the stats the game has just computed
 * by the loaded multipliers. Humans get faster movement, swings and readying, and mounts get their
 * own speed scale, while all other agents are left unchanged.
 */
using HarmonyLib;
using SandBox;
using TaleWorlds.MountAndBlade;

namespace ActionCombat {
    [HarmonyPatch(typeof(SandboxAgentStatCalculateModel))]
    internal class SandboxAgentStatCalculateModelPatch {
        [HarmonyPostfix]
        [HarmonyPatch("UpdateAgentStats")]
        public static void UpdateAgentStats(Agent agent, AgentDrivenProperties agentDrivenProperties) {
            if (agent.IsHuman) {
                agentDrivenProperties.MaxSpeedMultiplier *= Main.CurrentSettings.MovementMultiplier;
                agentDrivenProperties.CombatMaxSpeedMultiplier *= Main.CurrentSettings.MovementMultiplier;
                agentDrivenProperties.SwingSpeedMultiplier *= Main.CurrentSettings.SwingMultiplier;
                agentDrivenProperties.ThrustOrRangedReadySpeedMultiplier *= Main.CurrentSettings.RangedReadyMultiplier;
                // Lower values shorten acceleration, so with 0.6 a duration of 2.0 becomes 1.2.
                agentDrivenProperties.TopSpeedReachDuration *= Main.CurrentSettings.SpeedReachDurationMultiplier;
            }

            else if (agent.IsMount) {
                agentDrivenProperties.MaxSpeedMultiplier *= Main.CurrentSettings.MountSpeedMultiplier;
                agentDrivenProperties.CombatMaxSpeedMultiplier *= Main.CurrentSettings.MountSpeedMultiplier;
                // The default of 1.25 lengthens the time mounts take to reach top speed.
                agentDrivenProperties.TopSpeedReachDuration *= Main.CurrentSettings.MountedSpeedReachDurationMultiplier;
            }
        }
    }
}
