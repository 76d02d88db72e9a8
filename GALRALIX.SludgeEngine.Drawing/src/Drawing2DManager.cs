using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GALRALIX.SludgeEngine.Base;

namespace GALRALIX.SludgeEngine.Drawing
{
    /// <summary>
    /// This class is the object that controls the shapes that are drawn to the screen
    /// Used mostly for debugging. 
    /// </summary>
    public class Drawing2DManager : DrawableGameComponent , IDisposable, IDrawing2DManager  
    {
        VertexDeclaration vertexDecl;

        BasicEffect effect;

        List<IShape> shapes = new List<IShape>();

        /// <summary>
        /// These shapes will be cleared after each frame
        /// </summary>
        List<IShape> nonPersistentShapes = new List<IShape>();

        List<VertexPositionColor> buffer = new List<VertexPositionColor>();

        /// <summary>
        /// This is the number of verticies that need to be drawn in this frame. 
        /// </summary>
        int numberOfPoints = 0;

        /// <summary>
        /// Creates a new instance of this class 
        /// </summary>
        /// <param name="game">the main game object</param>
        public Drawing2DManager(Game game) : base(game)
        {

        } 


        #region IDrawing2DManager Members

        /// <summary>
        /// The rectangle is placed at z = 0, inside the 0 to 1 depth range of the projection.
        /// Persistent shapes stay until RemoveShape is called; the others are drawn in the next
        /// Draw only.
        /// </summary>
        public IShape AddRectangle(Vector2 start,Vector2 end, Color color, bool persistant)
        {

            IShape shape = new Rectangle(new Vector3(start.X,start.Y,0.0f), new Vector3(end.X,end.Y,0.0f), color);

            if (persistant)
            {
                shapes.Add(shape );
            }
            else
            {
                nonPersistentShapes.Add(shape );
            }

            return shape;

        }

        /// <summary>
        /// Only persistent shapes are removed here. One-frame shapes are not searched, and a shape
        /// not in the list is ignored.
        /// </summary>
        public void RemoveShape(IShape newShape)
        {
            shapes.Remove(newShape);
        } 

        #endregion 


        /// <summary>
        /// Sets up the vertex declaration and the effect with a screen-space projection.
        /// </summary>
        public override void Initialize()
        {
            IGraphicsDeviceService graphicsService = (IGraphicsDeviceService)Game.Services.GetService(typeof(IGraphicsDeviceService));

            vertexDecl = new VertexDeclaration(VertexPositionColor.VertexDeclaration.GetVertexElements());

            effect = new BasicEffect(graphicsService.GraphicsDevice);

            effect.VertexColorEnabled = true;

            // Maps pixels to clip space with the origin at the top-left and y growing downward. On
            // an 800x600 viewport, (800, 600) is the bottom-right corner.
            effect.Projection = Matrix.CreateOrthographicOffCenter(0,
                    graphicsService.GraphicsDevice.Viewport.Width, 
                    graphicsService.GraphicsDevice.Viewport.Height,
                    0,
                    0, 1);
            base.Initialize();
        }

        /// <summary>
        /// Initialize reads the viewport size only once, so call this after the viewport changes or
        /// shapes keep the old pixel scale.
        /// </summary>
        public void UpdateScreen()
        {

            IGraphicsDeviceService graphicsService = (IGraphicsDeviceService)Game.Services.GetService(typeof(IGraphicsDeviceService));

            effect.Projection = Matrix.CreateOrthographicOffCenter(0,
                    graphicsService.GraphicsDevice.Viewport.Width, 
                    graphicsService.GraphicsDevice.Viewport.Height,
                    0,
                    0, 1);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
        public override void Draw(GameTime time)
        {
            // Persistent shapes go first, then one-frame shapes, into one list for this frame.
            List<IShape> currShapes = new List<IShape>();
            currShapes.AddRange(shapes);
            currShapes.AddRange(nonPersistentShapes);

            if(currShapes.Count != 0)
            {
                numberOfPoints = 0;
                foreach (IShape item in currShapes)
                {
                    foreach (VertexPositionColor vert in item.Vertices)
                    {
                        buffer.Add(vert);
                        numberOfPoints ++;
                    }
                }

                if (buffer.Count > 0)
                {
                    IGraphicsDeviceService graphicsService = (IGraphicsDeviceService)Game.Services.GetService(typeof(IGraphicsDeviceService));


                    GraphicsDevice device = graphicsService.GraphicsDevice;


                    effect.CurrentTechnique.Passes[0].Apply();
                    VertexPositionColor[] pts = buffer.ToArray();
                    // A LineList takes vertices in pairs, so 8 vertices give 4 lines. An odd last
                    // vertex is dropped by the integer division.
                    device.DrawUserPrimitives(PrimitiveType.LineList, pts, 0, (pts.Length / 2), vertexDecl);
                }
            }
            //always clear out shapes before next draw

            nonPersistentShapes.Clear();
            // The buffer is a field that Add fills every frame. Without this, earlier frames'
            // vertices would be drawn again.
            buffer.Clear();

            
        }


        #region IDisposable Members

        /// <summary>
        /// The vertex declaration and the effect are released here. Setting each to null makes a
        /// second call do nothing.
        /// </summary>
        protected virtual void Dispose(bool all)
        {
            if (vertexDecl != null)
            {
                vertexDecl.Dispose();
                vertexDecl = null;
            }
            if (effect != null)
            {
                effect.Dispose();
                effect = null;
            }
        }

        public virtual new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion 
    }
}
