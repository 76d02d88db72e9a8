/*
 * Adds projectiles with a direction, speed, lifetime, target and homing flag; Update advances
 * them, given the 3D drawing manager.
 */
using Microsoft.Xna.Framework;

namespace GALRALIX.SludgeEngine.Base
{
    public interface IProjectileController
    {
        void Add( Vector3 direction, Vector3 position, float speed, long lifetime, IActor target, bool homing );
        void Update( GameTime gameTime, IDrawing3DManager drawing );
    }
}
