namespace PATLite.Model
{
    /// <summary>
    /// A page or control whose texts come from the language file.
    /// </summary>
    public interface ILanguageResourcesTarget
    {
        void ReloadLanguageResources(string language);
    }
}
