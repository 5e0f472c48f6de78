/*
 * Trap that damages units. When a trap destructor that is a UnitController enters, its speed
 * regulator health changes by minus Damage, with this trap as the source. Other destructors are
 * ignored, and arming and exit do nothing.
 */
using SollaRix.Client.Mechanics.TrapControllers;
using UnityEngine;

namespace SollaRix.Client.Mechanics
{
	[AddComponentMenu("SollaRix/Traps/mainController")]
	[RequireComponent(typeof (Collider))]
	public sealed class TrapController : TrapControllerBase
	{
		public int Damage;

		#region ITrap

		public override void ArmTrap()
		{
		}

		#endregion

		protected override void DestroyerCollisionEnter(ITrapDestructor destroyer, Collider source)
		{
			if (destroyer == null)
			{
				return;
			}

			var controller = destroyer as UnitController;
			if (controller != null)
			{
				controller.SpeedRegulator.UpdateHealth(-Damage, this);
			}
		}

		protected override void DestroyerCollisionExit(ITrapDestructor destroyer, Collider source)
		{
		}
	}
}
