using System;

namespace SollaRix.Services.Enums.Credentials
{
     /// <summary>
     /// Тип операции логина
     /// </summary>
     public enum IdentityOpType : byte
     {
         /// <summary>
         /// Вход в игру
         /// </summary>
         Login,
         /// <summary>
         /// Выход из игры
         /// </summary>
         Logout,
         /// <summary>
         /// Запрос профиля пользователя
         /// </summary>
         Profile,

         /// <summary>
         /// Обновление данных пользователя
         /// </summary>
         UpdateProfile,

         /// <summary>
         /// Перезайти в игру
         /// </summary>
         Reconnect,

         /// <summary>
         /// Установка NotificationToken для пуш-нотификации
         /// </summary>
         SetPushToken,

         /// <summary>
         /// Установка ID социальной сети
         /// </summary>
         SetSocialNetworkId,

         /// <summary>
         /// Мигрировать игрока из одного аккаунта в другой аккаунт, используя ID социальной сети
         /// </summary>
         MigratePlayerBySocialNetworkId,
         /// <summary>
         /// Получение информации о друзьях из социальной сети
         /// </summary>
         GetSocialNetworkFriendsInfo,
         /// <summary>
         /// Удаление игрока
         /// </summary>
         DeletePlayer
     }

     /// <summary>
     /// Результат авторизации
     /// </summary>
    public enum PlayerLoginResult:byte
    {
        /// <summary>
        /// Успешно
        /// </summary>
        Success,
        /// <summary>
        /// Пользователь заблокирован
        /// </summary>
        Banned,
        /// <summary>
        /// Пользователь уже авторизован
        /// </summary>
        AlreadyLogin,
        /// <summary>
        /// Неверный пароль
        /// </summary>
        [Obsolete("Устарело после введения логина по deviceId")]
        InvalidPassword,
        /// <summary>
        /// Пользователь с данным логином не найден
        /// </summary>
        [Obsolete("Устарело после введения логина по deviceId")]
        PlayerNotFound,
        /// <summary>
        /// игрок был под атакой во время его попытки зайти в игру. Иконка атаки была отправлена его аккаунту.
        /// </summary>
        PlayerUnderAttack,
        /// <summary>
        /// Под атакой во время его попытки зайти в игру, но к моменту вызова запроса авторизации атака завершилась.
        /// </summary>
        AttackEnded,
        /// <summary>
        /// Неверная версия клиента
        /// </summary>
        IncorrectClientVersion,
        /// <summary>
        /// Неверная платформа клиента.
        /// </summary>
        IncorrectClientPlatform,
        /// <summary>
        /// Server is under maintenance; the client retries the login (value 9).
        /// </summary>
        ServerMaintenance
    }

     /// <summary>
     /// Результаты перезахода в игру
     /// </summary>
     public enum ReconnectResult : byte
     {
         /// <summary>
         /// Numbering starts at zero and follows declaration order, so Success is 0; new results
         /// belong at the end to keep existing byte values.
         /// </summary>
         Success,
         PlayerNotFoundInGame,
         PlayerNotFoundInDb,
         InvalidToken,
         UnknownError
     }

     /// <summary>
     /// Используемые социальные сети для синхронизации/восстановления и получения друзей
     /// </summary>
     public enum SocialNetworks
     {
         /// <summary>
         /// Facebook
         /// </summary>
         Facebook,
         /// <summary>
         /// Google Plus
         /// </summary>
         GooglePlus,
         /// <summary>
         /// Game Center
         /// </summary>
         GameCenter
     }
}
