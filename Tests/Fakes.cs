/*
 * Recording fakes for MouseTests. FakeEntities notes each call and its argument so a test can
 * compare the whole list of calls in order. FakeDrawing keeps each rectangle's corners instead of
 * drawing.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using GALRALIX.SludgeEngine.Base;
using Stubs;

namespace Tests
{
    /// <summary>
    /// Records each call by name, with the frustum and the destination it was handed.
    /// </summary>
    public class FakeEntities : IEntityController
    {
        public List<string> Calls = new List<string>();
        public BoundingFrustum Frustum;
        public Vector3 Destination;

        public IActor HighlightedActor { get; set; }
        /// <summary>
        /// Tests fill this list to choose which branch the mouse controller takes; SetSelected
        /// hands it back unchanged.
        /// </summary>
        public List<IActor> SelectedActors { get; } = new List<IActor>();
        public List<IActor> Actors { get; } = new List<IActor>();

        /// <summary>
        /// Makes an actor at the origin and returns it so the caller can move it; tests read Actors
        /// to find it.
        /// </summary>
        public IActor CreateActor(string type)
        {
            Calls.Add("CreateActor " + type);
            Actors.Add(new StandInActor(Vector3.Zero));
            return Actors[Actors.Count - 1];
        }

        public IActor CreateActor(string type, Vector3 position) { return null; }
        public void Dragging(BoundingFrustum frustum) { Calls.Add("Dragging"); Frustum = frustum; }
        public void Dragged() { Calls.Add("Dragged"); }
        public List<IActor> SetSelected() { Calls.Add("SetSelected"); return SelectedActors; }
        public void SetDestination(Vector3 coordinates) { Calls.Add("SetDestination"); Destination = coordinates; }
        public void SetAttack() { Calls.Add("SetAttack"); }
        public void Draw(bool reflecting) { }
    }

    /// <summary>
    /// Records the corners of each rectangle it is handed.
    /// </summary>
    public class FakeDrawing : IDrawing2DManager
    {
        public List<Vector2[]> Rectangles = new List<Vector2[]>();

        public IShape AddRectangle(Vector2 start, Vector2 end, Color color, bool persistant)
        {
            // Only the start and end are kept, and the handle returned is null.
            Rectangles.Add(new[] { start, end });
            return null;
        }

        public void UpdateScreen() { }
        public void RemoveShape(IShape shape) { }
    }
}
