/*
 * A drawable primitive: a list of coloured vertices plus the primitive type used to join them.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace GALRALIX.SludgeEngine.Base
{
    public interface IShape
    {
        List<VertexPositionColor> Vertices { get; set; }
        PrimitiveType PrivitiveType { get; set; }
    }
}
