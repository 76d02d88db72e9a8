namespace GALRALIX.SludgeEngine.Base.GlobalContent
{
    /// <summary>
    /// One file to load: ContentType is Effect, Model, Texture2D or Font, ContentKey the key it
    /// is stored under and FileLocation the asset name given to the content manager.
    /// </summary>
    [System.Serializable]
    public class ContentItem
    {
        public string ContentType { get; set; }
        public string ContentKey { get; set; }
        public string FileLocation { get; set; }
    }
}
