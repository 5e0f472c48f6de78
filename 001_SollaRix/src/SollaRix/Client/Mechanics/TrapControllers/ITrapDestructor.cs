using System;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapControllers
{
    /// <summary>
    /// Описывает основные сущности вызова уничтожения.
    /// </summary>
    public interface ITrapDestructor
    {
        /// <summary>
        /// Представляет собой метод уничтожения, который ожидается вызывающим пытающимся уничтожить ловушку.
        /// </summary>
        Action UpdateAction { get; set; }

        /// <summary>
        /// Событие столкновения с ловушкой.
        /// </summary>
        Action<Collider> OnCollision { get; set; }

        /// <summary>
        /// Трансформ уничтожителя.
        /// </summary>
        Transform Transform { get; }

        /// <summary>
        /// Gives access to the unit side of the destroyer, with health and effects.
        /// </summary>
        IUnitTrapDestructor UnitTrapDestructor { get; }
    }
}
