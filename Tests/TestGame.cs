using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GALRALIX.SludgeEngine.Base;
using Xunit;

// MonoGame binds the graphics device to the thread that made the Game: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A game as a game built on the engine sets itself up: its own graphics manager, set in
    /// GameInformation, content under Content, and a black back buffer at the start of each frame.
    /// </summary>
    public class TestGame : Game
    {
        public TestGame()
        {
            GameInformation.Game = this;
            GameInformation.GraphicsManager = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Adds the component and registers it as the service T.
        /// </summary>
        public T Add<T>(IGameComponent component)
        {
            Components.Add(component);
            Services.AddService(typeof(T), component);
            return (T)component;
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }

        /// <summary>
        /// Whether the last frame shows the colour at the pixel or one of its eight neighbours.
        /// </summary>
        public bool Shows(Color color, int x, int y)
        {
            Color[] pixels = new Color[GraphicsDevice.PresentationParameters.BackBufferWidth * GraphicsDevice.PresentationParameters.BackBufferHeight];
            GraphicsDevice.GetBackBufferData(pixels);
            int width = GraphicsDevice.PresentationParameters.BackBufferWidth;
            return Enumerable.Range(-1, 3).Any(dy => Enumerable.Range(-1, 3).Any(dx => pixels[(y + dy) * width + x + dx] == color));
        }
    }
}
