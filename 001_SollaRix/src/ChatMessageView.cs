using System;
using Assets.Scripts.UIControllers.Chat;
using SollaRix.Client.Extensions;
using UnityEngine;

/// <summary>
/// Controls chat message item view
/// </summary>
public class ChatMessageView : MonoBehaviour
{
    public event Action<ChatMessageView, bool> VisibilityChanged;

    /// <summary>
    /// Viewed panel reference
    /// </summary>
    [SerializeField]
    private UIPanel _clippingPanel;

    /// <summary>
    /// Widget reference
    /// </summary>
    [SerializeField]
    private UIWidget _uiWidget;

    /// <summary>
    /// Nickname reference
    /// </summary>
    [SerializeField]
    private UILabel _nickname;

    /// <summary>
    /// Message reference 
    /// </summary>
    [SerializeField]
    private UILabel _message;
    
    /// <summary>
    /// Normal nickname color
    /// </summary>
    [SerializeField]
    private Color _normalNicknameColor;
    
    /// <summary>
    /// Own's nickname color
    /// </summary>
    [SerializeField]
    private Color _ownNicknameColor;

    /// <summary>
    /// Used to raise switch event
    /// </summary>
    private bool _wasVisible;

    /// <summary>
    /// Nickname label height used to reset height
    /// </summary>
    private int _nicknameLabelHeight;

    /// <summary>
    /// Current message data
    /// </summary>
    public ChatMessageData Data { get; private set; }

    /// <summary>
    /// Control height
    /// </summary>
    public float Height
    {
        get { return _uiWidget.height; }
    }

    /// <summary>
    /// Is message in clipping panel view
    /// </summary>
    public bool IsVisible
    {
        get
        {
            float panelMinY = _clippingPanel.worldCorners[0].y;
            float panelMaxY = _clippingPanel.worldCorners[1].y;

            float minY = _uiWidget.worldCorners[0].y;
            float maxY = _uiWidget.worldCorners[1].y;
            
            // Overlap test on world Y only: true while any part of the row lies inside the panel,
            // so a row half scrolled out still counts as visible.
            return maxY > panelMinY && minY < panelMaxY;
        }
    }

    /// <summary>
    /// Set message data
    /// </summary>
    /// <param name="data">Data to set</param>
    public void SetData(ChatMessageData data)
    {
        // The old label height is read before the text changes so the row widget can grow or
        // shrink by exactly the label's height change.
        int oldHeight = _message.height;

        _nickname.text = data.Nickname;

        // ResizeHeight must be set before the text so the label grows to fit wrapped lines instead
        // of clipping or shrinking the font.
        _message.overflowMethod = UILabel.Overflow.ResizeHeight;
        _message.text = data.Message;
        _nickname.color = data.IsOwnMessage ? _ownNicknameColor : _normalNicknameColor;     
        // Example: label goes from 20 to 60 high after wrapping, so the row widget gains 40.
        _uiWidget.height += _message.height - oldHeight;

        Data = data;
    }

    void Awake()
    {
        if (_clippingPanel == null)
        {
            Debug.LogError("ClippingPanel reference missing");
            return;
        }

        if (_uiWidget == null)
        {
            Debug.LogError("UIWidget reference missing");
            return;
        }

        if (_nickname == null)
        {
            Debug.LogError("Nickname reference missing");
            return;
        }

        if (_message == null)
        {
            Debug.LogError("Messsage reference missing");
            return;
        }

        // Cached once so Update can restore the nickname height every frame; it is not cached if
        // any reference above is missing.
        _nicknameLabelHeight = _nickname.height;
    }

    /// <summary>
    /// Update is message in clipping panel view
    /// </summary>
    public void Update()
    {
        bool isVisible = IsVisible;

        // Raises only on transitions, so listeners see one event per enter or leave, not one per
        // frame.
        if (isVisible != _wasVisible)
        {
            VisibilityChanged.SafeInvoke(this, isVisible);    
        }

        _wasVisible = isVisible;

        // Forces the nickname label back to its original height every frame.
        _nickname.height = _nicknameLabelHeight;
    }
}
