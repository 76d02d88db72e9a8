/*
 * Spawns one-off explosion, smoke and fire effects at a location, and manages trail emitters by
 * string key: create one, update it with each frame's position, then delete it with the same key.
 */
using Microsoft.Xna.Framework;

namespace GALRALIX.SludgeEngine.Base
{
    public interface IParticleController
    {
        void CreateExplosion( Vector3 location );
        void CreateSmoke( Vector3 location, int length );
        void CreateFire( Vector3 location, int particlesPerFrame, int length );
        void CreateTrailEmitter( string key, float particlesPerSecond, Vector3 position );
        void UpdateTrailEmitter( string key, GameTime gameTime, Vector3 position );
        void DeleteTrailEmitter( string key );
    }
}
