/*
 * Abstract source that resolves a resource key, with optional format arguments, for a given
 * ResourceManager.
 */
namespace TORTERIO.Localization
{
    public abstract class DataProviderBase
    {

        public abstract string GetResource(ResourceManager resourceManager, string resourceKey, params string[] @params);
    }
}
