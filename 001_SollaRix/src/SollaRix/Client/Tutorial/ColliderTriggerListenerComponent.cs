using System.Linq;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.TrapControllers;
using UnityEngine;

namespace SollaRix.Client.Tutorial
{
    /// <summary>
    /// Компонент, ожидающий взаимодействия с коллайдером по схеме:
    /// юнит - ловушка - <see cref="Triggered"/>.
    /// </summary>
    public sealed class ColliderTriggerListenerComponent : MonoBehaviour
    {
        /// <summary>
        /// Событие вызывается в результате обнаружения столкновения юнита с ловушкой.
        /// </summary>
        public event System.Action Triggered = () => { };

        private void Awake()
        {
        }

        private void OnTriggerEnter(Collider col)
        {
            // Only the first ITrapDestructor on the entering object is checked.
            var trapDestructor = col.gameObject.GetObjectComponents<ITrapDestructor>().FirstOrDefault();

            // Fires only when the collider has a destructor that has a unit assigned; other
            // colliders are ignored.
            if (trapDestructor != null && trapDestructor.UnitTrapDestructor != null)
            {
                Triggered.SafeInvoke();
            }
        }
    }
}
