/*
 * Base for tutorial steps, which are driven through Initialize, Start, Update and Stop and report
 * progress through Status. Start sets Active before calling OnStart, so a subclass may overwrite
 * it with Done or Fail inside its own hooks. Exceptions from OnStart, OnUpdate and OnStop are
 * logged and set the status to Fail. A bypassed command skips Initialize and Stop and reports
 * Bypass on Start.
 */
namespace SollaRix.Client.Tutorial._Ref
{
    using System;

    using UnityEngine;

    [Serializable]
    public abstract class TutorialCommandBase : UniqueScriptableObject, ITutorialCommand
    {
        /// <summary>
        /// When true, OnInitialize, OnStart and OnStop are never called, so fields that a subclass
        /// sets in OnInitialize stay unset.
        /// </summary>
        private bool _bypass;

        public void Initialize(ITutorialCommandLinks links)
        {
            if (_bypass)
            {
                return;
            }

            OnInitialize(links);
        }

        public void Start()
        {
            if (_bypass)
            {
                Status = TutorialCommandStatus.Bypass;
                return;
            }

            Status = TutorialCommandStatus.Active;
            try
            {
                OnStart();
            }
            catch (Exception e)
            {
                Status = TutorialCommandStatus.Fail;
                Debug.LogException(e);
            }
        }

        public void Update()
        {
            try
            {
                OnUpdate();
            }
            catch (Exception e)
            {
                Status = TutorialCommandStatus.Fail;
                Debug.LogException(e);
            }
        }

        void ITutorialCommand.Stop()
        {
            Stop();
        }

        /// <summary>
        /// Written by Start and by subclasses; ResetStatus and the default OnStop return it to
        /// None.
        /// </summary>
        public TutorialCommandStatus Status { get; protected set; }

        public bool IsActive
        {
            get
            {
                return Status == TutorialCommandStatus.Active;
            }
        }

        public bool Bypass
        {
            get
            {
                return _bypass;
            }

            set
            {
                _bypass = value;
            }
        }

        public bool IsDone
        {
            get
            {
                return Status.IsDone();
            }
        }

        public void Stop()
        {
            if (_bypass)
            {
                return;
            }

            try
            {
                OnStop();
            }
            catch (Exception e)
            {
                Status = TutorialCommandStatus.Fail;
                Debug.LogException(e);
            }
        }

        public virtual void ResetStatus()
        {
            Status = TutorialCommandStatus.None;
        }

        protected virtual void OnInitialize(ITutorialCommandLinks links)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnStop()
        {
            // Only a status that IsDone accepts survives a stop; any other status becomes None, so
            // subclasses that call base.OnStop get this reset.
            if (!Status.IsDone())
            {
                Status = TutorialCommandStatus.None;
            }
        }

        /// <summary>
        /// When the hash has no marker, this logs an error with this object as context and returns
        /// null; a marker that is found may still have a null Target.
        /// </summary>
        protected GameObject GetMarkerTarget(IMarkerStaticLibrary library, string hash)
        {
            IMarker marker = library.Get(hash);
            if (marker != null)
            {
                return marker.Target;
            }

            Debug.LogErrorFormat(this, "Marker for hash {0} not found in library", hash);
            return null;
        }

        protected void OnDisable()
        {
            // When Unity disables the object, a command whose status is not None is stopped, so
            // its OnStop cleanup, such as event removal, still runs.
            if (Status != TutorialCommandStatus.None)
            {
                Stop();
            }
        }
    }
}
