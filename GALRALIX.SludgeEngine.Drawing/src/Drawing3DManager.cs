using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using GALRALIX.SludgeEngine.Base;

namespace GALRALIX.SludgeEngine.Drawing
{
    /// <summary>
    /// This class is the object that controls the shapes that are drawn to the screen
    /// Used mostly for debugging. 
    /// </summary>
    public class Drawing3DManager : DrawableGameComponent, IDisposable, IDrawing3DManager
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
        public Drawing3DManager(Game game) : base(game)
        {

        } 


        #region IDrawing3DManager Members

        /// <summary>
        /// Positions are in world space. This class has no remove method, so a persistent line is
        /// kept for the component's lifetime.
        /// </summary>
        public IShape AddLine(Vector3 position, Vector3 position2, Color color, bool persistant)
        {
            IShape shape = new Line(position, position2, color);

            if (persistant)
            {
                shapes.Add(shape);
            }
            else
            {
                nonPersistentShapes.Add(shape);
            }

            return shape;

        } 
        #endregion 


        /// <summary>
        /// Sets up the vertex declaration and the effect.
        /// </summary>
        public override void Initialize()
        {
            IGraphicsDeviceService graphicsService = (IGraphicsDeviceService)Game.Services.GetService(typeof(IGraphicsDeviceService));
            vertexDecl = new VertexDeclaration(VertexPositionColor.VertexDeclaration.GetVertexElements());
            effect = new BasicEffect(graphicsService.GraphicsDevice);
            effect.VertexColorEnabled = true; 
            base.Initialize();
        }


        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
        public override void Draw(GameTime time)
        {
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
                        numberOfPoints++;
                    }
                }

                if (buffer.Count > 0)
                {
                    IGraphicsDeviceService graphicsService = (IGraphicsDeviceService)Game.Services.GetService(typeof(IGraphicsDeviceService));
                    // The camera is read on every draw so the lines follow camera movement. It is
                    // looked up only when there are vertices to draw. If no ICameraComponent is
                    // registered, GetService returns null and the next line throws.
                    ICameraComponent camera = (ICameraComponent)Game.Services.GetService(typeof(ICameraComponent));
                    effect.Projection = camera.ProjectionMatrix;
                    effect.View = camera.ViewMatrix;
                    GraphicsDevice device = graphicsService.GraphicsDevice;

                    effect.CurrentTechnique.Passes[0].Apply();
                    VertexPositionColor[] pts = buffer.ToArray();
                    // Vertices are paired into lines, so the primitive count is half the vertex
                    // count, rounded down.
                    device.DrawUserPrimitives(PrimitiveType.LineList, pts, 0, (pts.Length / 2), vertexDecl);
                }
            }
            //always clear out shapes before next draw

            nonPersistentShapes.Clear();
            // Empties the field-level buffer so this frame's vertices are not appended to the next
            // frame's.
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
