/*
 * Drives MouseController without a real mouse. The constructor registers StandInCamera,
 * StandInGround and the two recording fakes, then runs one frame. Each test passes hand-built
 * MouseStates through Step, which reads the controller's private state field and invokes the
 * private method that state names. Results are read from the fakes and compared with Ground.
 * Dispose clears GameInformation.CreateUnit, a static flag that would otherwise carry into the
 * next test.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using GALRALIX.SludgeEngine.Base;
using GALRALIX.SludgeEngine.Input;
using Stubs;
using Xunit;

namespace Tests
{
    /// <summary>
    /// MonoGame cannot be handed a mouse state, so each test runs the controller's own steps on
    /// states that it builds, the way Update runs them on Mouse.GetState().
    /// </summary>
    public class MouseTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private const ButtonState Up = ButtonState.Released;
        private const ButtonState Down = ButtonState.Pressed;

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a fresh game, fakes and
        /// controller, and Dispose runs after each one.
        /// </summary>
        private readonly TestGame game = new TestGame();
        private readonly FakeEntities entities = new FakeEntities();
        private readonly FakeDrawing drawing = new FakeDrawing();
        private readonly ICameraComponent camera;
        private readonly MouseController controller;

        public MouseTests()
        {
            camera = new StandInCamera(game);
            game.Services.AddService(typeof(ICameraComponent), camera);
            game.Services.AddService(typeof(ITerrainComponent), new StandInGround());
            game.Services.AddService(typeof(IEntityController), entities);
            game.Services.AddService(typeof(IDrawing2DManager), drawing);
            controller = game.Add<IMouseController>(new MouseController(game)) as MouseController;
            game.RunOneFrame();
        }

        public void Dispose()
        {
            GameInformation.CreateUnit = false;
            game.Dispose();
        }

        [Fact]
        public void DragDrawsTheBoxAndHandsItsFrustumToDraggingThenCallsDragged()
        {
            Step(500, 100, Down);
            Step(700, 200, Down);
            Step(700, 200, Down);
            // Draw hands the fake one rectangle whose corners are the press point and the point
            // currently held.
            controller.Draw(new GameTime());
            Assert.Equal(new[] { new Vector2(500, 100), new Vector2(700, 200) }, drawing.Rectangles.Single());
            Step(700, 200, Up);
            Step(700, 200, Up);

            Assert.Equal(new[] { "Dragging", "Dragging", "Dragged" }, entities.Calls);
            // (600,150) lies inside the box from (500,100) to (700,200); (400,150) is to the left
            // of it and (600,330) is below it.
            Assert.NotEqual(ContainmentType.Disjoint, entities.Frustum.Contains(Ground(600, 150)));
            Assert.Equal(ContainmentType.Disjoint, entities.Frustum.Contains(Ground(400, 150)));
            Assert.Equal(ContainmentType.Disjoint, entities.Frustum.Contains(Ground(600, 330)));
        }

        [Fact]
        public void PressAndReleaseWithinTwoPixelsSelects()
        {
            Step(300, 200, Down);
            // A move of two pixels still counts as a click, so selecting is the only call made.
            Step(302, 200, Up);
            Step(302, 200, Up);

            Assert.Equal(new[] { "SetSelected" }, entities.Calls);
        }

        [Fact]
        public void RightButtonAttacksTheHighlightedActorElseSendsTheSelection()
        {
            Step(600, 300, Up, Down);
            Assert.Empty(entities.Calls);

            entities.SelectedActors.Add(new StandInActor(Vector3.Zero));
            Step(600, 300, Up, Down);
            Assert.Equal(new[] { "SetDestination" }, entities.Calls);
            // The 0.05 tolerance allows for the controller working out the ground point by its own
            // route.
            Assert.True(Vector3.Distance(Ground(600, 300), entities.Destination) < 0.05f);

            entities.HighlightedActor = entities.SelectedActors[0];
            // A highlighted actor turns the right click into SetAttack instead of SetDestination;
            // the earlier call stays in the list.
            Step(600, 300, Up, Down);
            Assert.Equal(new[] { "SetDestination", "SetAttack" }, entities.Calls);
        }

        [Fact]
        public void NewUnitFollowsTheGroundUntilALeftClick()
        {
            GameInformation.UnitType = "Tank";
            GameInformation.CreateUnit = true;
            Step(200, 300, Up);
            Step(250, 320, Up);
            IActor actor = entities.Actors.Single();
            Assert.True(Vector3.Distance(Ground(250, 320), actor.Position) < 0.05f);

            Step(250, 320, Down);
            Step(250, 320, Down);
            // The left click places the actor and clears the request. SetSelected follows the
            // click, and the later move leaves the actor where it was placed.
            Assert.False(GameInformation.CreateUnit);
            Step(250, 320, Up);
            Step(250, 320, Up);
            Step(400, 100, Up);
            Assert.Equal(new[] { "CreateActor Tank", "SetSelected" }, entities.Calls);
            Assert.True(Vector3.Distance(Ground(250, 320), actor.Position) < 0.05f);

            // The next request makes a new actor and leaves the placed one where it is.
            GameInformation.CreateUnit = true;
            Step(400, 100, Up);
            Assert.Equal(2, entities.Actors.Count);
            Assert.True(Vector3.Distance(Ground(250, 320), actor.Position) < 0.05f);
        }

        [Fact]
        public void WheelUpGivesMinusOneAndDownPlusOne()
        {
            Assert.Equal(-1f, Wheel(0, 120));
            Assert.Equal(1f, Wheel(120, 0));
            // A rise in the scroll value gives -1, a fall gives +1 and no change gives 0.
            // StandInCamera adds this value to its distance, so from 16 a rise moves the camera in
            // to 15.
            Assert.Equal(0f, Wheel(120, 120));
        }

        private float Wheel(int previous, int current)
        {
            typeof(MouseController).GetField("previousState", Private).SetValue(controller, new MouseState(0, 0, previous, Up, Up, Up, Up, Up));
            typeof(MouseController).GetField("currentState", Private).SetValue(controller, new MouseState(0, 0, current, Up, Up, Up, Up, Up));
            return controller.MouseWheelStatus;
        }

        /// <summary>
        /// One Update: the step that the controller's state calls for, then the right-button action.
        /// </summary>
        private void Step(int x, int y, ButtonState left, ButtonState right = Up)
        {
            MouseState mouse = new MouseState(x, y, 0, left, Up, right, Up, Up);
            MouseStates state = (MouseStates)typeof(MouseController).GetField("state", Private).GetValue(controller);
            // The state Drag maps to the method Dragging. Every other state must have a private
            // method of the same name, or GetMethod returns null and Invoke fails.
            Call(state == MouseStates.Drag ? "Dragging" : state.ToString(), mouse);
            if (right == Down)
            {
                Call("PerformAction", mouse);
            }
        }

        private void Call(string step, MouseState mouse)
        {
            MethodInfo method = typeof(MouseController).GetMethod(step, Private);
            object[] arguments = { mouse, entities, camera, game.Services.GetService(typeof(ITerrainComponent)) };
            // Each parameter takes the first argument of a matching type, so a step method may
            // take any of the four in any order; a parameter type that matches none makes First
            // throw.
            method.Invoke(controller, method.GetParameters().Select(parameter => arguments.First(parameter.ParameterType.IsInstanceOfType)).ToArray());
        }

        /// <summary>
        /// The point at height 0 under the pixel, worked out apart from the controller.
        /// </summary>
        private Vector3 Ground(int x, int y)
        {
            Vector3 near = game.GraphicsDevice.Viewport.Unproject(new Vector3(x, y, 0), camera.ProjectionMatrix, camera.ViewMatrix, Matrix.Identity);
            Vector3 far = game.GraphicsDevice.Viewport.Unproject(new Vector3(x, y, 1), camera.ProjectionMatrix, camera.ViewMatrix, Matrix.Identity);
            // near and far are the pixel on the near and far planes, and t = near.Y / (near.Y -
            // far.Y) is where the height reaches 0. For example, near.Y = 2 and far.Y = -6 give t
            // = 0.25 and Y = 2 + 0.25 × (-8) = 0.
            return Vector3.Lerp(near, far, near.Y / (near.Y - far.Y));
        }
    }
}
