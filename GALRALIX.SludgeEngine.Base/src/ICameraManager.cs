using Microsoft.Xna.Framework;

namespace GALRALIX.SludgeEngine.Base
{
    public interface ICameraManager
    {
        /// <summary>
        /// Generate a "Perspective Field Of View" projection transformation
        /// matrix.  This matrix maps eye space coordinates into homogeneous
        /// clip coordinates.  
        /// </summary>
        /// <param name="fovx"> specifies the field of view measured in degrees</param>
        /// <param name="aspect"> specifies the aspect ratio</param>
        /// <param name="znear"> specifies the distance to the near clip plane</param>
        /// <param name="zfar"> specifies the distance to the far clip plane, must be greater than znear</param>
        void Perspective( float fovx, float aspect, float znear, float zfar );
        void LookAt( Vector3 target );
        void Move( float dx, float dy, float dz );
        /// <summary>
        /// Angles are in degrees.
        /// </summary>
        void Rotate( float headingDegrees, float pitchDegrees, float rollDegrees );
        /// <summary>
        /// minZoom and maxZoom bound the zoom value.
        /// </summary>
        void Zoom( float zoom, float minZoom, float maxZoom );
        Vector3 ViewDirection { get; }
        /// <summary>
        /// View and projection matrices combined, for picking and culling.
        /// </summary>
        Matrix ViewProjectionMatrix { get; }
        Vector3 XAxis { get; }
        Vector3 YAxis { get; }
        Vector3 ZAxis { get; }
    }
}
