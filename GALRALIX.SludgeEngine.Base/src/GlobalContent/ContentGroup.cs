using System.Collections.Generic;

namespace GALRALIX.SludgeEngine.Base.GlobalContent
{
    /// <summary>
    /// A named set of content items that are loaded and unloaded together.
    /// </summary>
    [System.Serializable]
    public class ContentGroup
    {
        public string Name { get; set; }
        public List<ContentItem> ContentItems { get; set; }
    }
}
