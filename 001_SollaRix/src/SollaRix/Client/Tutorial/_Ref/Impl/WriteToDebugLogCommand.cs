/*
 * Writes the configured message in the configured color through the LogColored extension and
 * finishes within the same start call.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using SollaRix.Client.Extensions;

    using UnityEngine;

    public sealed class WriteToDebugLogCommand : TutorialCommandBase
    {
        [SerializeField]
        private string _message;

        [SerializeField]
        private Color _color = Color.yellow;

        protected override void OnStart()
        {
            base.OnStart();
            
            // A null or empty message logs nothing, but the command still finishes.
            if (!string.IsNullOrEmpty(_message))
            {
                _message.LogColored(_color);
            }

            Status = TutorialCommandStatus.Done;
        }
    }
}
