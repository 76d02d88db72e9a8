// Stand-in for the game's own actors, which this project does not hold: a point on the ground with
// a sphere around it. Only the members that the engine and the stand-in entity controller use do
// anything; the others stay empty.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GALRALIX.SludgeEngine.Base;

namespace Stubs
{
    public class StandInActor : IActor
    {
        private float radius = 0.5f;

        public StandInActor(Vector3 position)
        {
            Position = position;
        }

        public Vector3 Position { get; set; }
        public Vector3 AdjustedPosition { get { return Position; } }
        public bool IsDragged { get; set; }
        public bool IsSelected { get; set; }
        public int CurrentHealth { get; set; }
        public bool IsMouseOver { get; set; }
        public BoundingSphere Sphere
        {
            get { return new BoundingSphere(Position, radius); }
            set { Position = value.Center; radius = value.Radius; }
        }
        public Quaternion ForwardView { get { return Rotation; } }
        public Quaternion Rotation { get; set; }

        public void Draw(bool reflecting, GraphicsDevice device, ICameraComponent camera, ITerrainComponent terrain, IDrawing2DManager drawing) { }
        public bool Update(GameTime gameTime, GraphicsDevice device, ICameraComponent camera, ITerrainComponent terrain, IDrawing2DManager drawing, IProjectileController projectileController) { return true; }
        public void Hit(float damage) { }
        public void Translate(Vector3 distance) { }
        public void Rotate(float xRotation, float yRotation, float zRotation) { }
        public void SetAttack(IActor highlightedActor) { }

        /// <summary>
        /// The stand-in has no movement: it stands at its destination at once.
        /// </summary>
        public void SetDestination(Vector3 position)
        {
            Position = position;
        }
    }
}
