/*
 * A limit on resources taken in a raid, given as a multiplier and a maximum; None has multiplier 1
 * and int.MaxValue as its maximum.
 */
namespace SollaRix.Client.Mechanics.Raid.Advancement
{
    public struct ResourceRobberyLimit
    {
        public float AmountMul;
        public int AmountMax;

        public static ResourceRobberyLimit None
        {
            get
            {
                return new ResourceRobberyLimit {AmountMax = int.MaxValue, AmountMul = 1.0f};
            }
        }
    }
}
