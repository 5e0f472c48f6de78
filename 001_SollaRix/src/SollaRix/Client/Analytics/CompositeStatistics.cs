/*
 * Fans each analytics call out to every registered sender, in the order they were added. Senders
 * come in through Add and are kept in one list. A null entry is skipped when calls are dispatched.
 * Both SendEvent overloads and SendBusinessEvent catch and log any exception from a sender so the
 * remaining senders still run. StartSession, SetUserId and SendMainHallLevelEvent do not catch, so
 * an exception there stops the loop and reaches the caller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SollaRix.Client.Analytics
{
    public sealed class CompositeStatistics : IStatistics
    {
        /// <summary>
        /// Holds the senders in insertion order; the list has no duplicate check, so a sender added
        /// twice receives each call twice.
        /// </summary>
        private readonly List<IStatistics> _senders = new List<IStatistics>();

        void IStatistics.StartSession()
        {
            // There is no try/catch here: if one sender throws, the senders after it are not
            // started.
            foreach (IStatistics statistics in _senders)
            {
                if (statistics != null)
                {
                    statistics.StartSession();
                }
            }
        }

        void IStatistics.SetUserId(string id)
        {
            foreach (IStatistics statistics in _senders)
            {
                if (statistics != null)
                {
                    statistics.SetUserId(id);
                }
            }
        }

        void IStatistics.SendEvent(string name, Dictionary<string, string> dic)
        {
            foreach (IStatistics statistics in _senders)
            {
                if (statistics != null)
                {
                    // Each sender is isolated: with senders [A, B], an exception in A is logged
                    // and B still gets the event.
                    try
                    {
                        statistics.SendEvent(name, dic);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        void IStatistics.SendBusinessEvent(string product, string price, string currency, int amount)
        {
            foreach (IStatistics statistics in _senders)
            {
                if (statistics != null)
                {
                    try
                    {
                        statistics.SendBusinessEvent(product, price, currency, amount);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        void IStatistics.SendMainHallLevelEvent(int level)
        {
            foreach (IStatistics statistics in _senders)
            {
                if (statistics != null)
                {
					// No exception guard here either, so a throwing sender cuts off the level
					// event for every sender after it.
					statistics.SendMainHallLevelEvent(level);
                }
            }
        }

        void IStatistics.SendEvent(string name)
        {
            foreach (IStatistics statistics in _senders)
            {
                if (statistics != null)
                {
                    try
                    {
                        statistics.SendEvent(name);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        /// <summary>
        /// Null is accepted and stored; the dispatch loops skip it.
        /// </summary>
        public void Add(IStatistics statistics)
        {
            _senders.Add(statistics);
        }
    }
}
