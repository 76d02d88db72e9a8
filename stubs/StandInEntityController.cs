// Stand-in for the game's own entity controller, which this project does not hold: it keeps
// stand-in actors, selects them, orders them, prints one line for each order and draws each actor
// as a small cross. HighlightedActor stays null: the stand-in has no pointer-over test.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using GALRALIX.SludgeEngine.Base;

namespace Stubs
{
    public class StandInEntityController : IEntityController
    {
        private readonly Game game;

        public StandInEntityController(Game game)
        {
            this.game = game;
            SelectedActors = new List<IActor>();
            Actors = new List<IActor>();
        }

        public IActor HighlightedActor { get { return null; } }
        public List<IActor> SelectedActors { get; private set; }
        public List<IActor> Actors { get; private set; }

        public IActor CreateActor(string type)
        {
            return CreateActor(type, Vector3.Zero);
        }

        public IActor CreateActor(string type, Vector3 position)
        {
            IActor actor = new StandInActor(position);
            Actors.Add(actor);
            Console.WriteLine("created a {0} actor at {1}", type, Format(position));
            return actor;
        }

        public void Dragging(BoundingFrustum frustum)
        {
            foreach (IActor actor in Actors)
            {
                actor.IsDragged = frustum.Intersects(actor.Sphere);
            }
        }

        public void Dragged()
        {
            Select(Actors.Where(actor => actor.IsDragged));
            Actors.ForEach(actor => actor.IsDragged = false);
        }

        public List<IActor> SetSelected()
        {
            Select(HighlightedActor == null ? new IActor[0] : new[] { HighlightedActor });
            return SelectedActors;
        }

        public void SetDestination(Vector3 coordinates)
        {
            SelectedActors.ForEach(actor => actor.SetDestination(coordinates));
            Console.WriteLine("destination {0} for {1} actors", Format(coordinates), SelectedActors.Count);
        }

        public void SetAttack()
        {
            SelectedActors.ForEach(actor => actor.SetAttack(HighlightedActor));
            Console.WriteLine("attack for {0} actors", SelectedActors.Count);
        }

        public void Draw(bool reflecting)
        {
            IDrawing3DManager drawing = (IDrawing3DManager)game.Services.GetService(typeof(IDrawing3DManager));
            foreach (IActor actor in Actors)
            {
                Color color = actor.IsSelected ? Color.Yellow : actor.IsDragged ? Color.Orange : Color.Lime;
                Vector3 p = actor.Position + new Vector3(0, 0.05f, 0);
                drawing.AddLine(p - new Vector3(0.5f, 0, 0), p + new Vector3(0.5f, 0, 0), color, false);
                drawing.AddLine(p - new Vector3(0, 0, 0.5f), p + new Vector3(0, 0, 0.5f), color, false);
                drawing.AddLine(p, p + new Vector3(0, 0.5f, 0), color, false);
            }
        }

        private void Select(IEnumerable<IActor> selection)
        {
            SelectedActors = selection.ToList();
            Actors.ForEach(actor => actor.IsSelected = SelectedActors.Contains(actor));
            Console.WriteLine("{0} actors selected", SelectedActors.Count);
        }

        private static string Format(Vector3 v)
        {
            return string.Format("({0:0.#}, {1:0.#}, {2:0.#})", v.X, v.Y, v.Z);
        }
    }
}
