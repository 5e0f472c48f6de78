/*
 * Shows a scrolling chat feed and sends the player's typed messages, recycling a small pool of
 * message views over a longer newest-first list of message data. Start checks the serialized
 * references and hooks up input and the chat connection. On connect, handlers for new messages,
 * room entry and chat login are attached, and chat login is sent either at once or after the
 * network identity login succeeds. Incoming messages go to AddNewMessageToChat, which grows the
 * pool while the bottom view is still visible and otherwise reuses the hidden bottom view. As
 * views leave sight, ViewOnVisibilityChanged moves the departing edge view to the other end with
 * the neighbouring message, and _lockedViews stops views that are mid-reposition from triggering
 * this.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Client.Network.Chat;
using Assets.Scripts.Contexts;
using Assets.Scripts.UIControllers.Chat;
using Lidgren.Network;
using SollaRix;
using SollaRix.Client;
using SollaRix.Client.Network;
using SollaRix.Services.Chat;
using SollaRix.Services.Chat.Containers;
using SollaRix.Services.Messages;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Enums.Credentials;
using UnityEngine;
 
namespace Assets.Scripts.Client.Chat
{
    public class ChatController : MonoBehaviour
    {
        [SerializeField] private ChatMessageView _messageTemplate;
        [SerializeField] private UIPanel _clippingPanel;
        [SerializeField] private UITable _table;
        [SerializeField] private UIScrollView _scrollView;
        [SerializeField] private UIInput _messageInput;
        [SerializeField] private SendMessageButton _sendMessageButton;
        /// <summary>
        /// Upper bound on the length of the input text after NGUI symbol stripping; longer input is
        /// not sent.
        /// </summary>
        [SerializeField] private int _messageSymbolsLimit;

        /// <summary>
        /// Pooled views in the same order as the table's siblings. Because the table lays out
        /// downward, the head node is the top row, which holds the newest message in the window.
        /// </summary>
        private LinkedList<ChatMessageView> _chatMessageViews;
        /// <summary>
        /// Every received message, newest first. The views show a contiguous slice of this list and
        /// are matched to it by reference through ChatMessageView.Data.
        /// </summary>
        private LinkedList<ChatMessageData> _chatMessageData;
        /// <summary>
        /// Views whose visibility changes ViewOnVisibilityChanged ignores while a reposition
        /// settles; OnRepositionAfterViewCreation removes each one again when its scheduled call
        /// runs.
        /// </summary>
        private List<ChatMessageView> _lockedViews;
        /// <summary>
        /// Chat player id stored on a successful chat login and compared with each sender's id to
        /// flag own messages; it stays 0 until then.
        /// </summary>
        private int _playerId;

        /// <summary>
        /// Room id from the first PlayerEnteredRoom response after connecting, sent with each
        /// outgoing message; 0 until one arrives.
        /// </summary>
        private int RoomId { get; set; }
        
        private void AddNewMessageToChat(ChatNewMessageContainer container)
        {
            ChatMessageData messageData = new ChatMessageData(container.PlayerNickname, container.Message, _playerId == container.PlayerId);

            if (_chatMessageViews.Count > 0)
            {
                // When the top view is off screen, the whole add, including storing the data, is
                // scheduled again through GameLogic.NextFrame and repeats this check when it runs,
                // so a new message waits until the top of the feed is visible.
                if (!_chatMessageViews.First.Value.IsVisible)
                {
                    GameLogic.Instance.NextFrame(AddNewMessageToChat, container);
                    return;
                }

                // Views change only when the window already starts at the newest message;
                // otherwise the message is just stored and shows up once scrolling reaches it.
                if (_chatMessageViews.First.Value.Data == _chatMessageData.First.Value)
                {
                    // If even the bottom view is visible there is no off-screen view to reuse, so
                    // the pool grows by one.
                    if (_chatMessageViews.Last.Value.IsVisible)
                    {
                        var newMessageView = CreateView();
                        // The new view is locked so the layout shifts from the two repositions,
                        // now and at end of frame, cannot recycle it; the call scheduled through
                        // NextFrame unlocks it.
                        _lockedViews.Add(newMessageView);
                        newMessageView.SetData(messageData);
                        
                        _table.Reposition();
                        GameLogic.Instance.EndOfFrame(_table.Reposition);

                        GameLogic.Instance.NextFrame(OnRepositionAfterViewCreation, newMessageView);
                    }
                    else
                    {
                        // Otherwise the off-screen bottom view is reused: its node moves to the
                        // head of the list and its transform to the first sibling, so the table
                        // draws it on top.
                        var lastAvailableNode = _chatMessageViews.Last;
                        lastAvailableNode.Value.SetData(messageData);
                        _chatMessageViews.RemoveLast();
                        _chatMessageViews.AddFirst(lastAvailableNode);
                        lastAvailableNode.Value.transform.SetAsFirstSibling();
                        _table.Reposition();

                        // Walks down from the reused view to the last visible view that has an
                        // invisible view after it. That view is locked until end of frame, because
                        // the row just inserted above pushes it toward the lower edge.
                        while (true)
                        {
                            lastAvailableNode = lastAvailableNode.Next;
                            if (lastAvailableNode == null)
                            {
                                break;
                            }

                            LinkedListNode<ChatMessageView> newLast = lastAvailableNode.Next;

                            if (lastAvailableNode.Value.IsVisible && newLast != null && !newLast.Value.IsVisible)
                            {
                                _lockedViews.Add(lastAvailableNode.Value);
                                GameLogic.Instance.EndOfFrame(OnRepositionAfterViewCreation, lastAvailableNode.Value);
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // First message: the pool starts with one view.
                ChatMessageView newMessageView = CreateView();
                newMessageView.SetData(messageData);
                _table.Reposition();
            }

            // Every path that is not deferred stores the data here, after the views are updated.
            _chatMessageData.AddFirst(messageData);
        }

        private void OnRepositionAfterViewCreation(ChatMessageView view)
        {
            _lockedViews.Remove(view);
        }
        
        /// <summary>
        /// Runs on both the input's submit and the send button. Emptiness and length are judged on
        /// the symbol-stripped text, yet the raw input is what gets sent. For example, with a limit
        /// of 100, input whose stripped text has 101 characters is dropped and stays in the field.
        /// </summary>
        public void OnSubmit()
        {
            if (_scrollView != null)
            {
                string text = NGUIText.StripSymbols(_messageInput.value);
                if (string.IsNullOrEmpty(text))
                {
                    return;
                }
                
                if (text.Length > _messageSymbolsLimit)
                {
                    return;
                }
                
                ChatLogic.Instance.SendMessage.Send(new ChatSendMessageContainer
                {
                    Message = _messageInput.value,
                    RoomId = RoomId
                });
                
                // Clearing and deselecting happen only after a send, so rejected text stays in the
                // field for editing.
                _messageInput.value = string.Empty;
                _messageInput.isSelected = false;
            }
        }

        /// <summary>
        /// Reacts only when an unlocked view goes out of sight, turning the pool like a ring. The
        /// view leaving at the top moves to the bottom with the next older message, or the bottom
        /// view moves to the top with the next newer one.
        /// </summary>
        private void ViewOnVisibilityChanged(ChatMessageView view, bool isVisible)
        {
            if (isVisible || _lockedViews.Contains(view))
            {
                return;
            }
            
            LinkedListNode<ChatMessageView> viewNode = _chatMessageViews.Find(view);
            // The top case needs the view to be the head of the list with a visible view after it,
            // meaning it has just left through the upper edge.
            bool isFirstSibling = viewNode.Previous == null && viewNode.Next != null && viewNode.Next.Value.IsVisible;
            
            if (isFirstSibling)
            {
                LinkedListNode<ChatMessageView> first = _chatMessageViews.First;

                // The data list is newest first, so Next of the bottom view's data is the next
                // older message. When none remains, the views are left as they are.
                LinkedListNode<ChatMessageData> newMessageData = _chatMessageData.Find(_chatMessageViews.Last.Value.Data).Next;
                if (newMessageData == null)
                {
                    Debug.Log("Last message reached");
                    return;
                }

                _chatMessageViews.RemoveFirst();
                _chatMessageViews.AddLast(first);
                view.transform.SetAsLastSibling();
                view.SetData(newMessageData.Value);
                _table.Reposition();
                // Moves the scroll view down by the recycled view's height to balance the row
                // taken off the top, keeping the visible rows in place.
                _scrollView.MoveRelative(Vector3.down * view.Height);
            }
            else if (viewNode.Previous != null && viewNode.Previous.Value.IsVisible)
            {
                // Bottom case: the view has a visible predecessor, so it left through the lower
                // edge. The tail node is the one recycled, and it takes the message just newer
                // than the top view's.
                LinkedListNode<ChatMessageView> last = _chatMessageViews.Last;

                LinkedListNode<ChatMessageData> newMessageData = _chatMessageData.Find(_chatMessageViews.First.Value.Data).Previous;
                if (newMessageData == null)
                {
                    Debug.Log("First message reached");
                    return;
                }

                _chatMessageViews.RemoveLast();
                _chatMessageViews.AddFirst(last);
                last.Value.transform.SetAsFirstSibling();
                last.Value.SetData(newMessageData.Value);
                _table.Reposition();
                // Moves the scroll view up by the same height to balance the row added at the top.
                _scrollView.MoveRelative(Vector3.up * last.Value.Height);
            }
        }

        /// <summary>
        /// Copies the template under the table as its first sibling and at the head of the view
        /// list, active and subscribed to visibility changes. Returns null, without touching the
        /// list, when instantiation fails.
        /// </summary>
        private ChatMessageView CreateView()
        {
            ChatMessageView newMessageView = Instantiate(_messageTemplate);
            if (newMessageView == null)
            {
                Debug.Log("Unable to instantiate ChatMessageView");
                return null;
            }

            newMessageView.transform.SetParent(_table.transform, false);
            newMessageView.transform.SetAsFirstSibling();
            newMessageView.gameObject.SetActive(true);
            _chatMessageViews.AddFirst(newMessageView);
            newMessageView.VisibilityChanged += ViewOnVisibilityChanged;
            return newMessageView;
        }

        /// <summary>
        /// On Connected, the message, room-entry and login handlers are attached. Chat login is
        /// sent now if the main network is already connected, otherwise after its identity login
        /// response. On Disconnected the same three handlers are detached.
        /// </summary>
        private void OnConnectionStatusChanged(NetConnectionStatus netConnectionStatus, string reason)
        {
            switch (netConnectionStatus)
            {
                case NetConnectionStatus.Connected:
                {
                    ChatLogic.Instance.NewMessage.ResponseReceived += AddNewMessageToChat;
                    ChatLogic.Instance.PlayerEnteredRoom.ResponseReceived += PlayerEnteredRoomOnResponseReceived;
                    ChatLogic.Instance.Login.ResponseReceived += LoginOnResponseReceived;

                    if (NetworkLogic.Instance.ConnectionStatus == NetConnectionStatus.Connected)
                    {
                        ChatLogic.Instance.Login.Send(new ChatLoginRequestContainer
                        {
                            DeviceId = ClientApplication.DeviceId,      
                            Platform = ClientApplication.Platform,     
                            ClientVersion = ClientApplication.Version
                        });
                    }
                    else
                    {
                        NetworkLogic.Instance.Identity.LoginResponse += OnNetworkLoginResponse;
                    }
                    
                    break;
                }
                case NetConnectionStatus.Disconnected:
                {
                    ChatLogic.Instance.NewMessage.ResponseReceived -= AddNewMessageToChat;
                    ChatLogic.Instance.PlayerEnteredRoom.ResponseReceived -= PlayerEnteredRoomOnResponseReceived;
                    ChatLogic.Instance.Login.ResponseReceived -= LoginOnResponseReceived;
                    break;
                }
            }
        }

        private void OnNetworkLoginResponse(IdentityContainer identityContainer)
        {
            // One-shot: it detaches itself first, then sends the chat login only when the identity
            // login succeeded. On failure nothing more is sent.
            NetworkLogic.Instance.Identity.LoginResponse -= OnNetworkLoginResponse;

            if (identityContainer.LoginResult == PlayerLoginResult.Success)
            {
                ChatLogic.Instance.Login.Send(new ChatLoginRequestContainer
                {
                    DeviceId = ClientApplication.DeviceId,    
                    Platform = ClientApplication.Platform,     
                    ClientVersion = ClientApplication.Version
                });
            }
        }

        private void PlayerEnteredRoomOnResponseReceived(PlayerEnteredRoomContainer playerEnteredRoomContainer)
        {
            // Detaches itself, so only the first room entry after each connect sets RoomId.
            ChatLogic.Instance.PlayerEnteredRoom.ResponseReceived -= PlayerEnteredRoomOnResponseReceived;
            Debug.Log(string.Format("Player {0} entered to the room '{1}' with id: {2}", playerEnteredRoomContainer.PlayerId, 
                playerEnteredRoomContainer.ChatRoomType, playerEnteredRoomContainer.RoomId));
            RoomId = playerEnteredRoomContainer.RoomId;
        }

        private void LoginOnResponseReceived(ChatLoginResponseContainer chatLoginResponseContainer)
        {
            // The handler is one-shot. For ErrorAlreadyExist it resends a login and subscribes
            // again for that login's response.
            ChatLogic.Instance.Login.ResponseReceived -= LoginOnResponseReceived;
            switch (chatLoginResponseContainer.Result)
            {
                case ChatLoginResult.Success:
                    // Stored so AddNewMessageToChat can flag this player's own messages.
                    _playerId = chatLoginResponseContainer.PlayerId;
                    Debug.Log("Player successfully logged into chat");
                    break;
                case ChatLoginResult.ErrorAlreadyExist:
                    Debug.LogWarning("Player already exists. Trying to reconnect again.");
                    ChatLogic.Instance.Login.ResponseReceived += LoginOnResponseReceived;
                    ChatLogic.Instance.Login.Send(new ChatLoginRequestContainer
                    {
                        DeviceId = ClientApplication.DeviceId,    
                        Platform = ClientApplication.Platform,     
                        ClientVersion = ClientApplication.Version
                    });
                    break;
                // These results are only logged; no login is resent and the handler stays
                // detached.
                case ChatLoginResult.ErrorUnknown:
                case ChatLoginResult.ErrorDeviceNotFound:
                case ChatLoginResult.UnableToEnterRoom:
                case ChatLoginResult.ErrorIncorrectVersion:
                case ChatLoginResult.ErrorBanned:
                    Debug.LogError("Player failed to log into chat. " +
                                   "Following result received: " + chatLoginResponseContainer.Result);
                    break;
            }
        }

        /// <summary>
        /// Shows the chat when entering the player map from a raid or from another city builder
        /// context, and hides it on entering any other city builder or raid context. Other
        /// transitions leave it unchanged, such as entering the player map from itself or from a
        /// context of neither kind. Because &amp;&amp; binds tighter than ||, the raid check stands
        /// on its own.
        /// </summary>
        private void OnContextChanged(LocalContextType previousContextType, LocalContextType newContextType)
        {
            if (newContextType == LocalContextType.CityBuilderPlayerMap)
            {
                if (previousContextType.IsRaidType()
                    || previousContextType.IsCityBuilderType() && previousContextType != LocalContextType.CityBuilderPlayerMap)
                {
                    gameObject.SetActive(true);
                    return;
                }
            }
            else if (newContextType.IsCityBuilderType() || newContextType.IsRaidType())
            {
                gameObject.SetActive(false);
                return;
            }
        }

        #region UnityMessages
    
        /// <summary>
        /// A missing reference logs an error and stops before the lists exist, which leaves the
        /// controller inert; OnDestroy therefore checks the lists for null.
        /// </summary>
        private void Start () 
        {
            if (_messageInput == null)
            {
                Debug.LogError("MessageInput isn't assigned", this);
                return;
            }

            if (_scrollView == null)
            {
                Debug.LogError("ScrollView isn't assigned", this);
                return;
            }

            if (_table == null)
            {
                Debug.LogError("Grid isn't assigned", this);
                return;
            }

            if (_messageTemplate == null)
            {
                Debug.LogError("MessageTemplate isn't assigned", this);
                return;
            }

            if (_sendMessageButton == null)
            {
                Debug.LogError("SendMessageButton isn't assigned", this);
                return;
            }
            
            // Downward layout puts the first sibling, the newest message, at the top.
            _table.direction = UITable.Direction.Down;
            _lockedViews = new List<ChatMessageView>();
            _chatMessageViews = new LinkedList<ChatMessageView>();
            _chatMessageData = new LinkedList<ChatMessageData>();
            _table.Reposition();
            _scrollView.ResetPosition();
            // Clearing first leaves OnSubmit as the only submit handler on the input.
            _messageInput.onSubmit.Clear();
            _messageInput.onSubmit.Add(new EventDelegate(OnSubmit));
            _sendMessageButton.onButtonClick += OnSubmit;
            ContextManager.Instance.ContextChanged += OnContextChanged;
   
            // The connection subscription comes last, after the lists its handlers fill have been
            // created.
            ChatLogic.Instance.ConnectionStatusChanged += OnConnectionStatusChanged;
        }
        
        private void OnDestroy()
        {
            // Detaches every handler this class may have attached, including one-shot handlers
            // that may already be gone.
            NetworkLogic.Instance.Identity.LoginResponse -= OnNetworkLoginResponse;
            ChatLogic.Instance.ConnectionStatusChanged -= OnConnectionStatusChanged;
            ChatLogic.Instance.Login.ResponseReceived -= LoginOnResponseReceived;
            ChatLogic.Instance.PlayerEnteredRoom.ResponseReceived -= PlayerEnteredRoomOnResponseReceived;
            ChatLogic.Instance.NewMessage.ResponseReceived -= AddNewMessageToChat;
            ContextManager.Instance.ContextChanged -= OnContextChanged;

            if (_chatMessageViews != null)
            {
                _chatMessageViews.Clear();
            }

            if (_chatMessageData != null)
            {
                _chatMessageData.Clear();
            }
        }
        #endregion
    }
}
