/*
 * Base for drawable primitives: it holds a vertex list, a primitive type and a position that
 * subclasses fill in their constructors. Render and Update are empty defaults for subclasses to
 * override.
 */
using GALRALIX.SludgeEngine.Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace GALRALIX.SludgeEngine.Drawing
{
    public abstract class Shape : IShape
    {
        /// <summary>
        /// The field initializer runs before any derived constructor body, so subclasses can add to
        /// this list at once.
        /// </summary>
        private List<VertexPositionColor> vertices = new List<VertexPositionColor>();
        private PrimitiveType privitiveType;
        protected Vector3 shapePosition;

        /// <summary>
        /// The setter replaces the whole list, so vertices added before it are no longer seen
        /// through this property.
        /// </summary>
        public List<VertexPositionColor> Vertices { get { return vertices; } set { vertices = value; } }
        public PrimitiveType PrivitiveType { get { return privitiveType; } set { privitiveType = value; } }
        public Vector3 Position { get { return shapePosition; } set { shapePosition = value; } }


        public Shape()
        {

        }

        /// <summary>
        /// Does nothing here; drawing happens only in overrides.
        /// </summary>
        public virtual void Render() { }

        public virtual void Update(GameTime time) { }

    }


}
