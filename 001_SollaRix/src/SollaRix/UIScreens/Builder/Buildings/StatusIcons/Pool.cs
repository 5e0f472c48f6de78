/*
 * Recycles Unity objects of one type. Push queues an object for reuse, and Pull returns the oldest
 * queued one or clones the original when the queue is empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SollaRix.UIScreens.Builder.Buildings.StatusIcons
{
  public sealed class Pool<TAsset> where TAsset : Object
  {
    private readonly TAsset _original;
    private readonly Queue<TAsset> _assets = new Queue<TAsset>();

    public Pool(TAsset original)
    {
      _original = original;
    }

    public void Clear()
    {
      // Forgets queued objects without destroying them.
      _assets.Clear();
    }

    public void Push(TAsset asset)
    {
      _assets.Enqueue(asset);
    }

    public TAsset Pull()
    {
      if (_assets.Count > 0)
      {
        return _assets.Dequeue();
      }

      return Object.Instantiate(_original);
    }
  }
}
