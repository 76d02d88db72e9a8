// Stand-in for the game's own camera, which this project does not hold: a camera that looks down at
// the origin at a slant and moves in and out with the mouse wheel. Only the members that the
// engine reads do anything; the others stay empty.
using System;
using Microsoft.Xna.Framework;
using GALRALIX.SludgeEngine.Base;

namespace Stubs
{
    public class StandInCamera : GameComponent, ICameraComponent
    {
        private static readonly Vector3 slant = Vector3.Normalize(new Vector3(0, 1, 1));
        private float distance = 16f;

        public StandInCamera(Game game) : base(game)
        {
        }

        public Matrix Perspective(float znear, float zfar)
        {
            return Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, Game.GraphicsDevice.Viewport.AspectRatio, znear, zfar);
        }

        public Vector3 Position { get { return slant * distance; } set { distance = value.Length(); } }
        public Quaternion Orientation { get; set; }
        public Vector3 Target { get { return Vector3.Zero; } }
        public Matrix ViewMatrix { get { return Matrix.CreateLookAt(Position, Target, Vector3.Up); } }
        public Matrix ProjectionMatrix { get { return Perspective(0.1f, 100f); } }
        public Vector3 Direction { get { return Vector3.Normalize(Target - Position); } }

        public override void Update(GameTime gameTime)
        {
            IMouseController mouse = (IMouseController)Game.Services.GetService(typeof(IMouseController));
            distance = Math.Clamp(distance + mouse.MouseWheelStatus, 4f, 60f);
        }
    }
}
