/*
 * Controller that can be activated and later disposed.
 */
namespace Assets.Scripts.Contexts.CityBuilder.ContextControllers
{
    public interface IContextController
    {
        void Activate();
        void Dispose();
    }
}
