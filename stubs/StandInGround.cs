// Stand-in for the game's own terrain, which this project does not hold: flat ground at height 0.
// Only PickTerrain does anything; the other members stay empty.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GALRALIX.SludgeEngine.Base;

namespace Stubs
{
    public class StandInGround : ITerrainComponent
    {
        public float MinHeight { get { return 0f; } }
        public Vector3 GetNormal(int X, int Z) { return Vector3.Up; }
        public float GetTerrainHeight(float X, float Z) { return 0f; }
        public Matrix ReflectionViewMatrix { get { return Matrix.Identity; } }
        public void LoadTerrain(Texture2D heightMap, Texture2D treeMap) { }

        /// <summary>
        /// The point where the ray meets the plane y = 0, or myPosition when it never does.
        /// </summary>
        public Vector3 PickTerrain(Ray ray, Vector3 myPosition)
        {
            float? distance = ray.Intersects(new Plane(Vector3.Up, 0f));
            return distance.HasValue ? ray.Position + ray.Direction * distance.Value : myPosition;
        }
    }
}
