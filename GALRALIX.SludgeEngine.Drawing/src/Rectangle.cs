/*
 * Builds an axis-aligned rectangle outline from two opposite corners, drawn as four separate
 * segments in the inherited vertex list. Only X and Y of each corner are used.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace GALRALIX.SludgeEngine.Drawing
{
    public class Rectangle : Shape
    {
        public Rectangle(Vector3 start, Vector3 end, Color color)
        {

            // A line list does not share vertices between segments, so each corner is added twice,
            // giving eight vertices. With start (0,0) and end (2,1), the pairs are (0,0)-(2,0),
            // (2,0)-(2,1), (2,1)-(0,1) and (0,1)-(0,0).
            PrivitiveType = PrimitiveType.LineList;

            // Z is set to 0 for every vertex, whatever Z the corners carry.
            Vertices.Add(new VertexPositionColor(new Vector3(start.X, start.Y, 0), color));
            Vertices.Add(new VertexPositionColor(new Vector3(end.X, start.Y, 0), color));

            Vertices.Add(new VertexPositionColor(new Vector3(end.X, start.Y, 0), color));
            Vertices.Add(new VertexPositionColor(new Vector3(end.X, end.Y, 0), color));

            Vertices.Add(new VertexPositionColor(new Vector3(end.X, end.Y, 0), color));
            Vertices.Add(new VertexPositionColor(new Vector3(start.X, end.Y, 0), color));

            Vertices.Add(new VertexPositionColor(new Vector3(start.X, end.Y, 0), color));
            Vertices.Add(new VertexPositionColor(new Vector3(start.X, start.Y, 0), color));
        }
    }
}
