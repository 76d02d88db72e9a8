/*
 * Owns the list of actors and creates them by type name, either with or without a position. It
 * tracks the highlighted and selected actors, and accepts drag selection by frustum, destinations,
 * attack orders and drawing.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GALRALIX.SludgeEngine.Base
{
    /// <summary>
    /// Entity Controller
    /// </summary>
    public interface IEntityController
    {
        IActor HighlightedActor { get; }
        List<IActor> SelectedActors { get; }
        List<IActor> Actors { get; }
        IActor CreateActor( string type );
        IActor CreateActor( string type, Vector3 position );
        void Dragging( BoundingFrustum frustum );
        void Dragged();
        List<IActor> SetSelected();
        void SetDestination( Vector3 coordinates );
        void SetAttack();
        void Draw( bool reflecting );
    }
}
