/*
 * A floating label over a tile that destroys itself, along with every object in ObjectsToDestroy,
 * _destroyTime seconds after Start. Text and Color are stored in fields when set and applied again
 * when the coroutine starts, so values set before Start still appear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.UIScreens.Builder.Buildings.StatusIcons;
using UnityEngine;

namespace SollaRix.UIScreens.Builder.Buildings.Mines
{
  public sealed class ResourcePopupControl : MonoBehaviour 
  {
    [SerializeField] private UIWidget _widget;
    [SerializeField] private UILabel _label;
    [SerializeField] private float _destroyTime;

    private string _text = string.Empty;
    [SerializeField] private Color _color = Color.white;

    /// <summary>
    /// Not saved by Unity; callers fill it, and it is destroyed together with the popup.
    /// </summary>
    [NonSerialized]
    public readonly IList<GameObject> ObjectsToDestroy = new List<GameObject>();

    public string Text {
      get { return _text; }
      set
      {
        _text = value;
        if (_label != null)
        {
          _label.text = value;
        }
      }
    }

    public Color Color
    {
      get { return _color; }
      set
      {
        _color = value; 
        if (_label != null)
        {
          _label.color = Color;
        }
      }
    }

    public void AnchorTo(TileComponent tileComponent)
    {
      // Anchoring is skipped when no label is assigned.
      if (_label == null)
        return;

      var controller = UIAnchorsController.GetOrAttach(tileComponent);
      AnchorTo(controller.TopAnchor);
    }

    public void AnchorTo(Transform anchorTransform)
    {
      _widget.SetAnchor(anchorTransform);
    }

    private void Awake()
    {
      if (_widget == null)
      {
        // Falls back to a widget on the same object when none was assigned.
        _widget = GetComponent<UIWidget>();
        if (_widget == null)
        {
          Debug.LogError("Widget reference missing!", this);
        }    
      }

      if (_label == null)
        Debug.LogError("Label reference missing!", this);
    }

    private void Start()
    {
      StartCoroutine(Coroutine());
    }

    private IEnumerator Coroutine()
    {
      if (_label != null)
      {
        _label.text = _text;
        _label.color = _color;
      }

      // The timer counts from Start, not from instantiation.
      yield return new WaitForSeconds(_destroyTime);

      // Only the listed objects that still exist are destroyed; the list is then emptied.
      gameObject.Destroy();

      foreach (var go in ObjectsToDestroy)
      {
        if (go != null)
        {
          go.Destroy();
        }
      }
      ObjectsToDestroy.Clear();
    }

    /// <summary>
    /// Offered in the editor's context menu; activating the object runs Start, which starts the
    /// timer.
    /// </summary>
    [ContextMenu("Play!")]
    private void Play()
    {
      gameObject.SetActive(true);
    }
  }
}
