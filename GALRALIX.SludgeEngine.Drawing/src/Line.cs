/*
 * Builds a two-point line segment shape: the constructor keeps the first point and color in its
 * own fields, then appends both endpoints as colored vertices to the inherited list.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace GALRALIX.SludgeEngine.Drawing
{
    public class Line : Shape
    {

        private Vector3 position;
        private Color drawColor;



        public Line(Vector3 inPosition, Vector3 inPosition2, Color color)
        {
            position = inPosition;
            drawColor = color;
            // In a line list each consecutive vertex pair forms one segment, so these two vertices
            // make exactly one segment.
            PrivitiveType = PrimitiveType.LineList;

            Vertices.Add(new VertexPositionColor(position, drawColor));
            Vertices.Add(new VertexPositionColor(inPosition2, drawColor));


        }


    }
}
