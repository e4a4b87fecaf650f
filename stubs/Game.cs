// Stand-in for the game's assemblies, which are not here: only what src/ calls.
using System.Runtime.CompilerServices;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;

[assembly: InternalsVisibleTo("Example")]
[assembly: InternalsVisibleTo("Tests")]

namespace TaleWorlds.Core {
    public class Game {
    }

    public interface IGameStarter {
    }
}

namespace TaleWorlds.Library {
    public static class BasePath {
        // The game's root folder, the one that holds Modules/.
        public static string Name = ".";
    }
}

namespace TaleWorlds.MountAndBlade {
    public abstract class MBSubModuleBase {
        protected internal virtual void OnSubModuleLoad() {
        }

        protected internal virtual void OnGameStart(Game game, IGameStarter gameStarterObject) {
        }
    }

    public class Agent {
        public bool IsHuman;
        public bool IsMount;
    }

    public class AgentDrivenProperties {
        public float MaxSpeedMultiplier;
        public float CombatMaxSpeedMultiplier;
        public float SwingSpeedMultiplier;
        public float ThrustOrRangedReadySpeedMultiplier;
        public float TopSpeedReachDuration;
    }
}

namespace SandBox {
    public class SandboxAgentStatCalculateModel {
        // The game's own computation is not rebuilt.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateAgentStats(Agent agent, AgentDrivenProperties agentDrivenProperties) {
        }
    }
}
