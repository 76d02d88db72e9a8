/*
 * Process-wide static state reached without an instance: the running Game, its graphics manager,
 * the configuration and the unit-creation flags. GlobalContent loads and unloads through
 * Game.Content, so Game must be assigned before any content call.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace GALRALIX.SludgeEngine.Base
{
    public class GameInformation
    {
        #region Properties
        private static GraphicsDeviceManager graphicsManager;
        private static Game game;
        private static bool createUnit;
        /// <summary>
        /// Starts as a new default object, so it is not null until something assigns null.
        /// </summary>
        private static GameConfiguration configuration = new GameConfiguration();
        public static bool reset = false;
        public static bool CreateUnit { get { return createUnit; } set { createUnit = value; } }
        public static string UnitType;
        public static GameConfiguration Configuration { get { return configuration; } set { configuration = value; } }
        public static GraphicsDeviceManager GraphicsManager { get { return graphicsManager; } set { graphicsManager = value; } }
        public static Game Game { get { return game; } set { game = value; } }
        #endregion
    }
}
