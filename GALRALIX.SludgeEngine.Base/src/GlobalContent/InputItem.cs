using Microsoft.Xna.Framework.Input;

namespace GALRALIX.SludgeEngine.Base.GlobalContent
{
    /// <summary>
    /// Maps one action to one keyboard key.
    /// </summary>
    [System.Serializable]
    public class InputItem
    {
        public Actions Action { get; set; }
        public Keys Key { get; set; }
    }
}
