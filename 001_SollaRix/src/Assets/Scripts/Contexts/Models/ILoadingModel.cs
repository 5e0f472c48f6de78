/*
 * Read-only source of loading progress as a float value.
 */
namespace Assets.Scripts.Contexts.Models
{
    public interface ILoadingModel
    {
        float Progress { get; }
    }
}
