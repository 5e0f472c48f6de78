/*
 * Replay raid mode: each frame it reads the commands recorded for that frame from a history and
 * queues them on the marshall, then applies the queue as the live mode does. A recorded raid
 * therefore plays back through the same command execution path. Stop does nothing.
 */
using SollaRix.Client.Mechanics.Raid.CommandsHandling;
using SollaRix.Client.Mechanics.Raid.Replay;

namespace SollaRix.Client.Mechanics.Raid.Modes
{
    public sealed class RaidReplayPolicy : IRaidModePolicy
    {
        private readonly RaidCommandsMarshall _raidCommandsMarshall;
        private readonly ReplayHistoryReader _replayHistoryReader;

        public RaidReplayPolicy(RaidCommandsMarshall raidCommandsMarshall, RaidHistoryCollection raidHistoryCollection)
        {
            _raidCommandsMarshall = raidCommandsMarshall;
            _replayHistoryReader = new ReplayHistoryReader(raidHistoryCollection);
        }

        void IRaidModePolicy.Start()
        {
            _replayHistoryReader.Start();
        }

        void IRaidModePolicy.Update(int frame)
        {
            var raidCommandsMarshall = _raidCommandsMarshall;
            var commands = _replayHistoryReader.ReadCommands(frame);
            // A null or empty result queues nothing, but ApplyCommands still runs and refreshes
            // character movement.
            if (commands != null && commands.Count > 0)
            {
                raidCommandsMarshall.SetCommands(commands);
            }
            raidCommandsMarshall.ApplyCommands();
        }

        void IRaidModePolicy.Stop()
        {
        }
    }
}
