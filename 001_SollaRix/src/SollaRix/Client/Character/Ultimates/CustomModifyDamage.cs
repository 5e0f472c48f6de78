using SollaRix.Client.Mechanics.TrapControllers;
using UnityEngine;

namespace SollaRix.Client.Character.Ultimates
{
	/// <summary>
	/// Данный делегат может быть вызван тогда, когда текущий чемпион наносит урон ловушкам.
	/// С помощью этого делегата целевой объект получает возможность модифицировать урон, который нанесен
	/// данным классом чемпиона.
	/// </summary>
	/// <param name="damage">Нанесенный урон.</param>
	/// <param name="incident">Ловушка, получившая урон.</param>
	public delegate int CustomModifyDamage (int damage, IDestructableTrap incident);
}
