/*
 * Live raid mode: each frame it records any queued commands with the frame number into a replay
 * history and then applies them. On Stop it publishes the recorded history through
 * RaidControllerComponent.History.
 */
using SollaRix.Client.Mechanics.Raid.CommandsHandling;
using SollaRix.Client.Mechanics.Raid.Replay;

namespace SollaRix.Client.Mechanics.Raid.Modes
{
    public sealed class RaidProcessPolicy : IRaidModePolicy
    {
        private readonly RaidCommandsMarshall _marshall;
        private readonly ReplayHistoryWriter _historyWriter = new ReplayHistoryWriter();

        public RaidProcessPolicy(RaidCommandsMarshall marshall)
        {
            _marshall = marshall;
        }

        void IRaidModePolicy.Update(int frame)
        {
            var commands = _marshall.Commands;
            // Frames with no commands are not written, so only frames that had commands reach the
            // history.
            if (commands.Count > 0)
            {
                _historyWriter.Write(commands, frame);
            }
            // Recording must come first, because ApplyCommands clears the list it records.
            _marshall.ApplyCommands();
        }

        public RaidHistoryCollection History
        {
            get
            {
                return _historyWriter.History;
            }
        }

        public void Start()
        {
            _historyWriter.Start();
        }

        public void Stop()
        {
            RaidControllerComponent.History = _historyWriter.History;
        }
    }
}
