/*
 * Records pending requests as entries of operation type, control byte and optional container, and
 * refuses to record one that equals an existing entry. Push adds an entry, Contains tests for one,
 * and Pull removes the first equal one. ClearEntries, called from NetworkLogic's Stop, empties the
 * list.
 */
using System.Collections.Generic;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Client.Network.Proxy
{
	public sealed class NetworkProxy
	{
		private readonly List<ProxyEntry> _entries = new List<ProxyEntry>();

		/// <summary>
		/// Entries with a null container never match the container forms, because null is never of
		/// type TContainer. The caller's comparison gets the new container first and the stored one
		/// second.
		/// </summary>
		public bool Contains<TContainer>(OperationTypes operationType, byte controlByte, TContainer container, EqualityComparison<TContainer> equalityComparison)
			where TContainer : IContainer
		{
			for (int i = 0; i < _entries.Count; i++)
			{
				ProxyEntry entry = _entries[i];

				if ((entry.OperationType == operationType)
					&& (entry.ControlByte == controlByte)
					&& (entry.Container is TContainer)
					&& equalityComparison((TContainer)container, (TContainer)entry.Container))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns false and adds nothing on a duplicate. For example, pushing (op, 1, c) gives
		/// true, pushing an equal (op, 1, c) again gives false, and after one Pull it can be pushed
		/// again.
		/// </summary>
		public bool Push<TContainer>(OperationTypes operationType, byte controlByte, TContainer container, EqualityComparison<TContainer> equalityComparison)
			where TContainer : IContainer
		{
			for (int i = 0; i < _entries.Count; i++)
			{
				ProxyEntry entry = _entries[i];

				if ((entry.OperationType == operationType)
					&& (entry.ControlByte == controlByte)
					&& (entry.Container is TContainer)
					&& equalityComparison((TContainer)container, (TContainer)entry.Container))
				{
					return false;
				}
			}

			_entries.Add(new ProxyEntry()
			{
				OperationType = operationType,
				ControlByte = controlByte,
				Container = container
			});

			return true;
		}
		
		/// <summary>
		/// Container-free form: it matches only entries whose container is null, so it never
		/// collides with entries that carry a container.
		/// </summary>
		public bool Push(OperationTypes operationType, byte controlByte)
		{
			for (int i = 0; i < _entries.Count; i++)
			{
				ProxyEntry entry = _entries[i];

				if ((entry.OperationType == operationType)
					&& (entry.ControlByte == controlByte)
					&& (entry.Container == null))
				{
					return false;
				}
			}

			_entries.Add(new ProxyEntry()
			{
				OperationType = operationType,
				ControlByte = controlByte,
				Container = null
			});

			return true;
		}

		public bool Pull<TContainer>(OperationTypes operationType, byte controlByte, TContainer container, EqualityComparison<TContainer> equalityComparison)
			where TContainer : IContainer
		{
			for (int i = 0, n = _entries.Count; i < n; i++)
			{
				ProxyEntry entry = _entries[i];

				if ((entry.OperationType == operationType)
					&& (entry.ControlByte == controlByte)
					&& (entry.Container is TContainer)
					&& equalityComparison((TContainer)container, (TContainer)entry.Container))
				{
					// Only the first match is removed; returning at once keeps the cached count n
					// from going stale after RemoveAt.
					_entries.RemoveAt(i);
					return true;
				}
			}

			return false;
		}

		public bool Pull(OperationTypes operationType, byte controlByte)
		{
			for (int i = 0, n = _entries.Count; i < n; i++)
			{
				ProxyEntry entry = _entries[i];

				if ((entry.OperationType == operationType)
					&& (entry.ControlByte == controlByte)
					&& (entry.Container == null))
				{
					_entries.RemoveAt(i);
					return true;
				}
			}

			return false;
		}

		public void ClearEntries()
		{
			_entries.Clear();
		}
	}
}
