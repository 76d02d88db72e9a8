/*
 * Contract for a game unit with position, rotation, health, selection and mouse-over flags and a
 * bounding sphere, which can be drawn, updated, sent to a destination, told to attack another
 * actor and hit for damage. Update takes the same camera, terrain and 2D drawing collaborators as
 * Draw plus the projectile controller, and returns a bool whose meaning the implementation
 * decides.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GALRALIX.SludgeEngine.Base
{
    /// <summary>
    /// General purpose actor interface
    /// </summary>
    public interface IActor
    {
        Vector3 Position { get; set; }
        Vector3 AdjustedPosition { get; }
        bool IsDragged { get; set; }
        bool IsSelected { get; set; }
        int CurrentHealth { get; set; }
        bool IsMouseOver { get; set; }
        BoundingSphere Sphere { get; set; }
        void Draw( bool reflecting, GraphicsDevice device, ICameraComponent camera, ITerrainComponent terrain, IDrawing2DManager drawing );
        bool Update( GameTime gameTime, GraphicsDevice device, ICameraComponent camera, ITerrainComponent terrain, IDrawing2DManager drawing, IProjectileController projectileController );
        void SetDestination( Vector3 position );
        void SetAttack( IActor highlightedActor );
        void Hit( float damage );
        void Translate( Vector3 distance );
        Quaternion ForwardView { get; }
        Quaternion Rotation { get; set; }
        void Rotate( float xRotation, float yRotation, float zRotation );
    }
}
