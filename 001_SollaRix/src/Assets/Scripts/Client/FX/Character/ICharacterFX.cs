using SollaRix.Client;

namespace Assets.Scripts.Client.FX.Character
{
    /// <summary>
    /// This interface is applicable for all the characters instance specific FX
    /// </summary>
    public interface ICharacterFX
    {
        /// <summary>
        /// Takes the unit whose instance-specific effects this object drives; release them with
        /// Destroy.
        /// </summary>
        void Initialize(UnitController unitController);
        void Destroy();
    }
}
