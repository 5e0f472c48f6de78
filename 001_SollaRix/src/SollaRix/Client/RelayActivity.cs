/*
 * Adapts plain delegates into GameLogic activities, so callers can supply Start, Update and Stop
 * behaviour in an object initializer instead of writing a class. The generic forms store one or
 * two arguments at construction and pass those same values to every callback. Destroy is empty in
 * all three forms, and any callback left unassigned is passed to SafeInvoke as it is.
 */
using System;
using SollaRix.Client.Extensions;

namespace SollaRix.Client
{
    public sealed class RelayActivity : IGameLogicActivity
    {
        /// <summary>
        /// These are public fields rather than events, so assigning one replaces any earlier
        /// handler.
        /// </summary>
        public Action Start;
        public Action Update;
        public Action Stop;

        void IGameLogicActivity.Start()
        {
            Start.SafeInvoke();
        }

        void IGameLogicActivity.Update()
        {
            Update.SafeInvoke();
        }

        void IGameLogicActivity.Stop()
        {
            Stop.SafeInvoke();
        }

        void IGameLogicActivity.Destroy()
        {
        }
    }

    public sealed class RelayActivity<TArg0> : IGameLogicActivity
    {
        public Action<TArg0> Start;
        public Action<TArg0> Update;
        public Action<TArg0> Stop;
        /// <summary>
        /// The argument is fixed at construction; TutorialsMonitor uses this to hand the marker
        /// library to its Stop callback.
        /// </summary>
        private readonly TArg0 _arg0;

        public RelayActivity(TArg0 arg0)
        {
            _arg0 = arg0;
        }

        void IGameLogicActivity.Start()
        {
            Start.SafeInvoke(_arg0);
        }

        void IGameLogicActivity.Update()
        {
            Update.SafeInvoke(_arg0);
        }

        void IGameLogicActivity.Stop()
        {
            Stop.SafeInvoke(_arg0);
        }

        void IGameLogicActivity.Destroy()
        {
        }
    }

    public sealed class RelayActivity<TArg0, TArg1> : IGameLogicActivity
    {
        public Action<TArg0, TArg1> Start;
        public Action<TArg0, TArg1> Update;
        public Action<TArg0, TArg1> Stop;
        private readonly TArg0 _arg0;
        private readonly TArg1 _arg1;

        public RelayActivity(TArg0 arg0,TArg1 arg1)
        {
            _arg0 = arg0;
            _arg1 = arg1;
        }

        void IGameLogicActivity.Start()
        {
            Start.SafeInvoke(_arg0,_arg1);
        }

        void IGameLogicActivity.Update()
        {
            Update.SafeInvoke(_arg0,_arg1);
        }

        void IGameLogicActivity.Stop()
        {
            Stop.SafeInvoke(_arg0,_arg1);
        }

        void IGameLogicActivity.Destroy()
        {
        }
    }
}
