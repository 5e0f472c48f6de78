namespace SollaRix.Client.SocialNetworks
{
    /// <summary>
    /// Компонент с синглтоном для менеджера соц. сетей.
    /// </summary>
    public sealed class SocialNetworksManagerComponent : MonoSingleton<SocialNetworksManagerComponent>
    {
        /// <summary>
        /// Created with the component, so networks exist before Start but are initialised only in
        /// Start.
        /// </summary>
        private readonly SocialNetworksManager _manager = new SocialNetworksManager();

        /// <summary>
        /// Менеджер соц. сетей.
        /// </summary>
        /// <value>
        /// Менеджер соц. сетей.
        /// </value>
        public SocialNetworksManager Manager
        {
            get { return _manager; }
        }

        /// <summary>
        /// Initialisation runs in Unity's Start, so the networks are not yet initialised while
        /// other objects run their Awake.
        /// </summary>
        private void Start()
        {
            _manager.Initialize();
        }
    }
}
