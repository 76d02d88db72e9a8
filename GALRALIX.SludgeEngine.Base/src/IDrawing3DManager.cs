/*
 * Adds a coloured line between two world positions and returns it as an IShape.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GALRALIX.SludgeEngine.Base
{
    public interface IDrawing3DManager
    {
        IShape AddLine( Vector3 position, Vector3 position2, Color color, bool persistant );
    }
}
