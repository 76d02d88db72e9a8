/*
 * Terrain queries: height at any float X,Z, normal at an integer grid point and picking by ray,
 * plus loading from a height map and a tree map.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GALRALIX.SludgeEngine.Base
{
    public interface ITerrainComponent
    {
        float MinHeight { get; }
        Vector3 GetNormal( int X, int Z );
        float GetTerrainHeight( float X, float Z );
        Matrix ReflectionViewMatrix { get; }
        Vector3 PickTerrain( Ray ray, Vector3 myPosition );
        void LoadTerrain( Texture2D heightMap, Texture2D treeMap );
    }
}
