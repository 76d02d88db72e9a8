/*
 * Draws through a real TestGame and reads the back buffer with Shows, so each check runs one frame
 * first. The rectangle spans (100,100) to (200,150), so (150,100), (150,150) and (100,125) lie on
 * its top, bottom and left edges.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GALRALIX.SludgeEngine.Base;
using GALRALIX.SludgeEngine.Drawing;
using Stubs;
using Xunit;

namespace Tests
{
    public class DrawingTests
    {
        [Fact]
        public void PersistentRectangleShowsUntilRemoved()
        {
            using (TestGame game = new TestGame())
            {
                IDrawing2DManager drawing = game.Add<IDrawing2DManager>(new Drawing2DManager(game));
                // The first frame initialises the game and its components before any shape is
                // added.
                game.RunOneFrame();

                IShape shape = drawing.AddRectangle(new Vector2(100, 100), new Vector2(200, 150), Color.Red, true);
                game.RunOneFrame();
                Assert.True(game.Shows(Color.Red, 150, 100));
                game.RunOneFrame();
                Assert.True(game.Shows(Color.Red, 150, 150));

                drawing.RemoveShape(shape);
                game.RunOneFrame();
                Assert.False(game.Shows(Color.Red, 150, 100));
            }
        }

        [Fact]
        public void OneFrameRectangleShowsInOneFrameOnly()
        {
            using (TestGame game = new TestGame())
            {
                IDrawing2DManager drawing = game.Add<IDrawing2DManager>(new Drawing2DManager(game));
                game.RunOneFrame();

                drawing.AddRectangle(new Vector2(100, 100), new Vector2(200, 150), Color.Red, false);
                game.RunOneFrame();
                Assert.True(game.Shows(Color.Red, 100, 125));
                game.RunOneFrame();
                // With persistant set to false, the rectangle is drawn in the next frame only and
                // then dropped.
                Assert.False(game.Shows(Color.Red, 100, 125));
            }
        }

        [Fact]
        public void LineShowsWhereTheCameraProjectsIt()
        {
            using (TestGame game = new TestGame())
            {
                // The camera is registered before the manager, and the check below projects with
                // this same camera.
                ICameraComponent camera = new StandInCamera(game);
                game.Services.AddService(typeof(ICameraComponent), camera);
                IDrawing3DManager drawing = game.Add<IDrawing3DManager>(new Drawing3DManager(game));
                game.RunOneFrame();

                IShape line = drawing.AddLine(new Vector3(-2, 0, 1), new Vector3(2, 0, 1), Color.Lime, false);
                Assert.Equal(PrimitiveType.LineList, line.PrivitiveType);
                game.RunOneFrame();

                // The line runs along x at z = 1, and StandInCamera sits at x = 0 looking at the
                // origin, so the line appears level on screen: (1,0,1) lies on it, and 20 pixels
                // above that point is clear of it.
                Vector3 pixel = game.GraphicsDevice.Viewport.Project(new Vector3(1, 0, 1), camera.ProjectionMatrix, camera.ViewMatrix, Matrix.Identity);
                Assert.True(game.Shows(Color.Lime, (int)pixel.X, (int)pixel.Y));
                Assert.False(game.Shows(Color.Lime, (int)pixel.X, (int)pixel.Y - 20));
            }
        }
    }
}
