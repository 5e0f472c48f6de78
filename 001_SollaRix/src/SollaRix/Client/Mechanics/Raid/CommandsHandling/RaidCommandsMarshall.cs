/*
 * Queues raid commands from input, champion changes, raid interruption or a replayed batch, and
 * executes them in order when ApplyCommands is called. The live and replay policies both feed this
 * queue and call ApplyCommands each frame. The live policy records the queue before it is applied.
 */
using System.Collections.Generic;
using Assets.Scripts.Client.Mechanics.Raid.Replay.History.Commands;
using Assets.Scripts.Client.Mechanics.Raid.Replay.History;
using SollaRix.Client.Character;
using SollaRix.Client.Mechanics.Raid.Replay;

namespace SollaRix.Client.Mechanics.Raid.CommandsHandling
{
    public sealed class RaidCommandsMarshall
    {
        private readonly IList<IRaidCommand> _commands = new List<IRaidCommand>();

        public RaidCommandsMarshall()
        {
        }

        /// <summary>
        /// Returns the live list, so a reader sees the commands added since the last ApplyCommands
        /// until the next one clears it.
        /// </summary>
        public IList<IRaidCommand> Commands
        {
            get
            {
                return _commands;
            }
        }

        public void SetCommand(InputCommandType command)
        {
            _commands.Add(new InputCommand(command));
        }

        public void SetChampionChange(string championType, bool startRun)
        {
            _commands.Add(new ChangeChampion(championType, startRun));
        }

        public void SetInterruptRaid()
        {
            _commands.Add(new InterruptRaid());
        }

        public void SetCommands(IList<IRaidCommand> commands)
        {
            for (var i = 0; i < commands.Count; i++)
            {
                _commands.Add(commands[i]);
            }
        }

        public void ApplyCommands()
        {
            // Count is re-read on each pass, so a command queued during Execute runs in the same
            // pass before the list is cleared.
            for (var i = 0; i < _commands.Count; i++)
            {
                var command = _commands[i];
                command.Execute(this);
            }
            _commands.Clear();
            // Character movement is refreshed after every apply, even when no command was queued.
            if(CharacterManager.Character != null)
            {
                CharacterManager.Character.UpdateMovement();
            }
        }
    }
}
