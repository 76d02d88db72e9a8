/*
 * Sets up a runnable game on the engine. The constructor adds the input, mouse, camera and drawing
 * components and registers each one under the interface that other parts look it up by. The ground
 * and the entity controller are registered as services only, so the entities are drawn by hand in
 * Draw. Initialize queues the Main content group and lays out a grid and three actors. Each Update
 * then loads one queued item and turns the Ship and Tank keys into a unit request in
 * GameInformation, which the mouse controller acts on.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using GALRALIX.SludgeEngine.Base;
using GALRALIX.SludgeEngine.Base.GlobalContent;
using GALRALIX.SludgeEngine.Drawing;
using GALRALIX.SludgeEngine.Input;
using Stubs;

namespace Example
{
    /// <summary>
    /// Plays the game's part: creates the engine's components, registers the services they look
    /// up, loads the content group one item a frame and turns the actions into requests.
    /// </summary>
    public class ExampleGame : Game
    {
        private InputController input;
        private StandInEntityController entities;

        public ExampleGame()
        {
            // The graphics device manager is made in the constructor because MonoGame builds the
            // device from it when Run starts.
            GameInformation.Game = this;
            GameInformation.GraphicsManager = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            IsMouseVisible = true;

            // InputController throws ArgumentException when an action is listed twice, and
            // IsKeyDown throws KeyNotFoundException for an action that is not listed, so input.xml
            // must map Escape, Ship and Tank once each.
            input = new InputController(InputConfiguration.Deserialise(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "input.xml"))));
            entities = new StandInEntityController(this);
            Register<IInputControllerService>(input);
            Register<ICameraComponent>(new StandInCamera(this));
            Register<IMouseController>(new MouseController(this));
            Register<IDrawing3DManager>(new Drawing3DManager(this));
            Register<IDrawing2DManager>(new Drawing2DManager(this));
            Services.AddService(typeof(ITerrainComponent), new StandInGround());
            Services.AddService(typeof(IEntityController), entities);
        }

        private void Register<T>(IGameComponent component)
        {
            Components.Add(component);
            Services.AddService(typeof(T), component);
        }

        protected override void Initialize()
        {
            base.Initialize();
            GlobalContent.InitialiseContent(Path.Combine(AppContext.BaseDirectory, "Content", "content.xml"));
            GlobalContent.PreLoadGroup("Main");

            IDrawing3DManager drawing = (IDrawing3DManager)Services.GetService(typeof(IDrawing3DManager));
            // i takes eleven values, -10 to 10 in steps of 2, and each value gives one line along
            // z and one along x: 22 persistent lines forming a grid of 2-unit squares.
            for (int i = -10; i <= 10; i += 2)
            {
                drawing.AddLine(new Vector3(i, 0, -10), new Vector3(i, 0, 10), Color.Gray, true);
                drawing.AddLine(new Vector3(-10, 0, i), new Vector3(10, 0, i), Color.Gray, true);
            }
            entities.CreateActor("Tank", new Vector3(-3, 0, 1));
            entities.CreateActor("Tank", new Vector3(-1, 0, 3));
            entities.CreateActor("Ship", new Vector3(3, 0, -1));
        }

        protected override void Update(GameTime gameTime)
        {
            // LoadNextItem throws ArgumentOutOfRangeException once the queue is used up, so this
            // check is needed; with three items queued, frames one to three load them and the
            // third frame prints the summary.
            if (GlobalContent.LoadingCount < GlobalContent.ContentCount)
            {
                GlobalContent.LoadNextItem();
                Console.WriteLine("loading {0}/{1}: {2} {3}", GlobalContent.LoadingCount, GlobalContent.ContentCount, GlobalContent.CurrentContentType, GlobalContent.CurrentFile);
                if (GlobalContent.LoadingCount == GlobalContent.ContentCount)
                {
                    Console.WriteLine("effects: {0}; models: {1}; textures: {2}; fonts: {3}",
                        string.Join(", ", GlobalContent.Effects.Keys), string.Join(", ", GlobalContent.Models.Keys),
                        string.Join(", ", GlobalContent.Texture2Ds.Keys), string.Join(", ", GlobalContent.Fonts.Keys));
                }
            }

            if (input.IsKeyDown(Actions.Escape))
            {
                Exit();
            }
            // If both keys are down, Tank comes last and wins; ToString gives Ship or Tank as the
            // unit type.
            foreach (Actions unit in new[] { Actions.Ship, Actions.Tank }.Where(input.IsKeyDown))
            {
                GameInformation.UnitType = unit.ToString();
                GameInformation.CreateUnit = true;
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            entities.Draw(false);
            base.Draw(gameTime);
        }
    }
}
