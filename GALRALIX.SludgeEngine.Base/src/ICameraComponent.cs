/*
 * Camera state passed to actors: position and orientation, with target, direction and the view and
 * projection matrices derived by the implementation.
 */
using Microsoft.Xna.Framework;

namespace GALRALIX.SludgeEngine.Base
{
    public interface ICameraComponent
    {
        Matrix Perspective( float znear, float zfar );
        Vector3 Position { get; set; }
        Quaternion Orientation { get; set; }
        Vector3 Target { get; }
        Matrix ViewMatrix { get; }
        Matrix ProjectionMatrix { get; }
        Vector3 Direction { get; }
    }
}
