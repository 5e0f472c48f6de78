using System.Linq;
using Assets.Scripts.Client.SocialNetworks;
using SollaRix.Client.SocialNetworks.Impl.GooglePlus;
using SollaRix.Services.Enums.Credentials;

namespace SollaRix.Client.SocialNetworks
{
    /// <summary>
    /// Менеджер соц. сетей.
    /// </summary>
    public sealed class SocialNetworksManager
    {
        /// <summary>
        /// Order matters for lookup: the first network with a matching type wins.
        /// </summary>
        private readonly ISocialNetwork[] _socialNetworks;
        private readonly IAchievementNetwork[] _achievementNetworks;

        /// <summary>
        /// Создание нового объекта типа <see cref="SocialNetworksManager"/>.
        /// </summary>
        public SocialNetworksManager()
        {
            // The same Google Plus instance serves both lists, so social login and achievements
            // share its state.
            var googlePlus = new GooglePlusAndroidSocialNetwork();
            var facebook = new FacebookNetwork();

            // Only Google Plus and Facebook are supported; any other type yields null from
            // GetSocialNetwork.
            _socialNetworks = new ISocialNetwork[]
                              {
                                  googlePlus,
                                  facebook
                              };
            // Only Google Plus reports achievements; GetAchievementNetwork returns null for
            // Facebook.
            _achievementNetworks = new IAchievementNetwork[]
                                    {
                                        googlePlus
                                    };
        }

        /// <summary>
        /// Получить социальную сеть заданного типа.
        /// </summary>
        /// <param name="socialNetworkType">Тип социальной сети.</param>
        /// <returns>Объект социальной сети или null, если соц. сеть заданного типа не поддерживается.</returns>
        public ISocialNetwork GetSocialNetwork(SollaRix.Services.Enums.Credentials.SocialNetworks socialNetworkType)
        {
            return _socialNetworks.FirstOrDefault(n => n.SocialNetworkType == socialNetworkType);
        }

        public IAchievementNetwork GetAchievementNetwork(SollaRix.Services.Enums.Credentials.SocialNetworks socialNetworkType)
        {
            // Returns null for a type without achievement support.
            return _achievementNetworks.FirstOrDefault(n => n.SocialNetworkType == socialNetworkType);
        }

        /// <summary>
        /// Запуск инициализации всех поддерживаемых социальных сетей.
        /// </summary>
        public void Initialize()
        {
            foreach (var network in _socialNetworks)
            {
                // Every network is initialised, in array order; a failure in one stops the rest.
                network.Initialize();
            }
        }
    }
}
