/*
 * Byte-sized shield operation codes with explicit values 0 through 3.
 */
namespace SollaRix.Services.Enums.Shield
{
    public enum ShieldOpTypes:byte
    {
        Purchase = 0,

        IsEnded = 1,

        Cancel = 2,

        ToShieldPlayer = 3
    }
}
