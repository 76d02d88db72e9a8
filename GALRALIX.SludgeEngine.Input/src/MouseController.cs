/*
 * Turns mouse input into unit commands through a four-step left-button state machine run by
 * Update: Rest, Click, Drag and Release. Update fetches the entity, camera and terrain services on
 * each call and hands them to the handler for the current state. Right-button presses are handled
 * separately on every frame. Draw samples the mouse into current and previous states for the wheel
 * property and draws the drag rectangle. Screen points become world points by unprojecting rays
 * through the camera matrices and picking the terrain or the ground plane.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GALRALIX.SludgeEngine.Base;

namespace GALRALIX.SludgeEngine.Input
{
    public class MouseController : DrawableGameComponent, IMouseController
    {
        /// <summary>
        /// Both states are refreshed only in Draw, so the previous state is the one from the prior
        /// Draw call.
        /// </summary>
        private MouseState currentState;
        private MouseState previousState;
        private MouseStates state = MouseStates.Rest;
        /// <summary>
        /// Screen-pixel corners of the selection: start is set on the left press, and end follows
        /// the cursor in Compare and Dragging.
        /// </summary>
        private Vector2 start = new Vector2();
        private Vector2 end = new Vector2();
        /// <summary>
        /// Tells Release whether the press became a drag, which decides between a drag and a click
        /// selection.
        /// </summary>
        private bool dragged = false;
        /// <summary>
        /// Actor being placed while unit creation is on; it is created once and then moved under
        /// the cursor until a click places it.
        /// </summary>
        private IActor newUnit = null;

        public MouseController(Game game)
            : base(game)
        {
        }

        /// <summary>
        /// Because the mouse is sampled here, MouseWheelStatus compares the scroll value between
        /// consecutive Draw calls.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            previousState = currentState;
            currentState = Mouse.GetState();

            IDrawing2DManager drawing = (IDrawing2DManager)this.Game.Services.GetService(typeof(IDrawing2DManager));


            if (state == MouseStates.Drag)
            {
                drawing.AddRectangle(start, end, Color.Red, false);
            }
        }

        /// <summary>
        /// Returns -1 when the wheel value rose since the previous sample, 1 when it fell, and 0
        /// when it is unchanged, whatever the size of the change.
        /// </summary>
        public float MouseWheelStatus
        {
            get
            {
                int value = currentState.ScrollWheelValue;
                int prevValue = previousState.ScrollWheelValue;

                if (value > prevValue)
                {
                    return -1.0f;
                }
                else
                {
                    if (value < prevValue)
                    {
                        return 1.0f;
                    }
                    else
                    {
                        return 0.0f;
                    }
                }
            }
        }

        public MouseState CurrentState
        {
            get { return currentState; }
        }
        public MouseState PreviousState
        {
            get { return previousState; }
        }

        /// <summary>
        /// Each call runs the handler for the current state once. State moves Rest to Click on a
        /// left press, Click to Drag or Release, Drag to Release, and Release back to Rest.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            IEntityController entities = (IEntityController)this.Game.Services.GetService(typeof(IEntityController));
            ICameraComponent camera = (ICameraComponent)this.Game.Services.GetService(typeof(ICameraComponent));
            ITerrainComponent terrain = (ITerrainComponent)this.Game.Services.GetService(typeof(ITerrainComponent));

            MouseState mouseState = Mouse.GetState();
            switch (state)
            {
                case MouseStates.Rest:
                    Rest(mouseState, entities, camera, terrain);
                    break;
                case MouseStates.Click:
                    Click(mouseState, camera);
                    break;
                case MouseStates.Drag:
                    Dragging(mouseState, entities, camera);
                    break;
                case MouseStates.Release:
                    Release(mouseState, entities);
                    break;
            }

            // This runs on every frame the right button is held, so commands repeat until it is
            // released.
            if (mouseState.RightButton == ButtonState.Pressed)
            {
                mouseState = PerformAction(entities, camera, terrain, mouseState);
            }
        }

        /// <summary>
        /// A highlighted actor turns the order into an attack. Otherwise, if any actors are
        /// selected, the terrain point under the cursor becomes their destination.
        /// </summary>
        private MouseState PerformAction(IEntityController entities, ICameraComponent camera, ITerrainComponent terrain, MouseState mouseState)
        {
            if (entities != null)
            {
                if (entities.HighlightedActor != null)
                {
                    entities.SetAttack();
                }
                else
                {
                    if (entities.SelectedActors.Count > 0)
                    {
                        Vector2 position = new Vector2();
                        position.X = mouseState.X;
                        position.Y = mouseState.Y;
                        Ray r = this.GetRay(position, camera);

                        Vector3 coord = terrain.PickTerrain(r, camera.Position);

                        entities.SetDestination(coord);
                    }
                }
            }

            return mouseState;
        }

        /// <summary>
        /// Drag selections go to Dragged and plain clicks go to SetSelected. The dragged flag is
        /// cleared so that the next press starts fresh.
        /// </summary>
        private void Release(MouseState mouseState, IEntityController entities)
        {
            if (dragged)
            {
                if (entities != null)
                {
                    entities.Dragged();
                }

                dragged = false;
            }
            else
            {
                if (entities != null)
                {
                    entities.SetSelected();
                }
            }

            state = MouseStates.Rest;
        }

        /// <summary>
        /// When unit creation is on, this press places the unit: the reference and flag are cleared
        /// but the state stays Click. On later frames the same press then becomes an ordinary click
        /// or drag.
        /// </summary>
        private void Click(MouseState mouseState, ICameraComponent camera)
        {
            if (GameInformation.CreateUnit)
            {
                newUnit = null;
                GameInformation.CreateUnit = false;
            }
            else
            {
                // If the cursor has moved and the button was released in the same frame, Release
                // overrides Drag, but dragged stays true so Release still calls Dragged.
                if (this.Compare(mouseState))
                {
                    state = MouseStates.Drag;
                    dragged = true;
                }

                if (mouseState.LeftButton == ButtonState.Released)
                {
                    state = MouseStates.Release;
                }
            }
        }

        /// <summary>
        /// Builds a frustum that covers only the dragged screen rectangle and passes it to the
        /// entities on every frame of the drag.
        /// </summary>
        private void Dragging(MouseState mouseState, IEntityController entities, ICameraComponent camera)
        {
            Vector3 translate = this.GetCoordinates(new Vector2(mouseState.X, mouseState.Y), camera);

            end = new Vector2(mouseState.X, mouseState.Y);
            // width and height may be negative when dragging up or left. A zero one is taken as
            // one pixel, since the divisions below would give infinite or NaN projection terms.
            int height = (int)(end.Y - start.Y);
            int width = (int)(end.X - start.X);
            if (height == 0)
            {
                height = 1;
            }
            if (width == 0)
            {
                width = 1;
            }

            // The projection is scaled so that the selection fills clip space and is shifted so
            // that its center becomes the clip-space origin.
            Vector2 center = new Vector2((start.X + end.X) / 2, (start.Y + end.Y) / 2);

            Matrix projection = camera.Perspective(0.1f, 100f);
            // For example, an 800-pixel viewport and a 200-pixel drag centered at x 500 give M11
            // times 4 and M31 = (500 - 400) / 100 = 1. A negative width mirrors the axis.
            projection.M11 /= (width / (float)GraphicsDevice.Viewport.Width);
            projection.M22 /= (height / (float)GraphicsDevice.Viewport.Height);
            projection.M31 = (center.X - GraphicsDevice.Viewport.Width / 2f) / (width / 2f);
            projection.M32 = -(center.Y - GraphicsDevice.Viewport.Height / 2f) / (height / 2f);

            // Combining the camera view with the narrowed projection yields a frustum whose side
            // planes pass through the rectangle's edges.
            BoundingFrustum frustum = new BoundingFrustum(camera.ViewMatrix * projection);

            if (entities != null)
            {
                entities.Dragging(frustum);
            }

            if (mouseState.LeftButton == ButtonState.Released)
            {
                state = MouseStates.Release;
            }
        }

        /// <summary>
        /// While unit creation is on, the pending actor follows the terrain point under the cursor
        /// on each frame.
        /// </summary>
        private void Rest(MouseState mouseState, IEntityController entities, ICameraComponent camera, ITerrainComponent terrain)
        {
            if (GameInformation.CreateUnit)
            {
                if (newUnit == null)
                {
                    // Only the first Rest frame creates the actor. Later frames reuse it until
                    // Click clears the reference.
                    newUnit = entities.CreateActor(GameInformation.UnitType);
                }

                Vector2 position = new Vector2();
                position.X = mouseState.X;
                position.Y = mouseState.Y;
                Ray r = this.GetRay(position, camera);

                Vector3 coord = terrain.PickTerrain(r, camera.Position);
                

                newUnit.Position = coord;
 
            }

            // The press point is recorded as the drag start before moving to Click.
            if (mouseState.LeftButton == ButtonState.Pressed)
            {
                start = new Vector2(mouseState.X, mouseState.Y);
                state = MouseStates.Click;
            }
        }

        /// <summary>
        /// Movement of more than 2 pixels counts as a drag. For example, start (100,100) and end
        /// (102,101) are about 2.24 apart, which returns true. The call also updates end.
        /// </summary>
        private bool Compare(MouseState mouseState)
        {
            end = new Vector2(mouseState.X, mouseState.Y);

            if ((start - end).Length() > 2.0f)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unprojecting the same pixel at two depths gives two world points on the line through
        /// that pixel, and their normalized difference is the ray direction.
        /// </summary>
        private Ray GetRay(Vector2 position, ICameraComponent camera)
        {
            Matrix view = camera.ViewMatrix;
            Matrix projection = camera.ProjectionMatrix;
            Matrix world = Matrix.Identity;
            // get Ray from Mouse
            Vector3 nearSource = new Vector3(position, 5.0f);
            Vector3 farSource = new Vector3(position, 7.0f);

            Vector3 nearPoint = Game.GraphicsDevice.Viewport.Unproject(nearSource,
                              projection, view, world);

            Vector3 farPoint = Game.GraphicsDevice.Viewport.Unproject(farSource,
                             projection, view, world);

            Vector3 direction = farPoint - nearPoint;

            direction.Normalize();
            Ray ray = new Ray(nearPoint, direction);

            return ray;
        }

        /// <summary>
        /// Casts the same cursor ray as GetRay and intersects it with the plane y = 0.
        /// </summary>
        private Vector3 GetCoordinates(Vector2 position, ICameraComponent camera)
        {
            Matrix view = camera.ViewMatrix;
            Matrix projection = camera.ProjectionMatrix;
            // get Ray from Mouse
            Vector3 nearSource = new Vector3(position, 5.0f);
            Vector3 farSource = new Vector3(position, 7.0f);

            Vector3 nearPoint = Game.GraphicsDevice.Viewport.Unproject(nearSource,
                              projection, view, Matrix.Identity);

            Vector3 farPoint = Game.GraphicsDevice.Viewport.Unproject(farSource,
                             projection, view, Matrix.Identity);

            Vector3 direction = farPoint - nearPoint;

            direction.Normalize();
            Ray ray = new Ray(nearPoint, direction);

            Plane ground = new Plane(new Vector4(0, 1, 0, 0));
            float? distance = ray.Intersects(ground);
            Vector3 ret = new Vector3();
            // Intersects gives null when the ray misses the plane, for example when parallel to
            // it, and the zero vector is then returned.
            if (distance != null)
            {
                ret = ray.Position + ray.Direction * (float)distance;
            }

            return ret;

        }
    }
}
