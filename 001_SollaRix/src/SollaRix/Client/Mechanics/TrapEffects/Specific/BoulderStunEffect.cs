using SollaRix.Client.Mechanics.TrapEffects.General;

namespace SollaRix.Client.Mechanics.TrapEffects.Specific
{
    /// <summary>
    /// The stun of a boulder hit: unlike a plain stun the unit is thrown to the ground and gets up
    /// when the effect ends.
    /// </summary>
    public sealed class BoulderStunEffect : StunEffect
    {
        protected override void KnockDown(UnitController unitController)
        {
            unitController.BeginExclusiveController(unitController.Straight, unitController.Fall);
        }

        protected override void GetUp(UnitController unitController)
        {
            unitController.Fall.FinalizationPending = true;
            unitController.TargetSpeed = unitController.Speed;
            unitController.CurrAcceleration = unitController.Acceleration;
        }
    }
}
