/*
 * 2D overlay drawing in which AddRectangle returns an IShape handle that RemoveShape later takes
 * back.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GALRALIX.SludgeEngine.Base
{
    public interface IDrawing2DManager
    {
        void UpdateScreen();
        IShape AddRectangle( Vector2 start, Vector2 end, Color color, bool persistant );
        void RemoveShape( IShape shape );
    }
}
