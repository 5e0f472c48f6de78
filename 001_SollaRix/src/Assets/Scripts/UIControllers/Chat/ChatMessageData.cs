/*
 * Holds one chat line's sender nickname, its text and whether the local player sent it, all fixed
 * at construction; ChatController creates one per incoming message.
 */
using UnityEngine;

namespace Assets.Scripts.UIControllers.Chat
{
    public class ChatMessageData
    {
        public ChatMessageData(string nickname, string message, bool isOwnMessage)
        {
            Nickname = nickname;
            Message = message;
            IsOwnMessage = isOwnMessage;
        }
        
        public string Nickname { get; private set; }
        public string Message { get; private set; }
        public bool IsOwnMessage { get; private set; }
    }
}
