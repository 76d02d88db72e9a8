/*
 * Exposes the current and previous mouse states, so callers can compare frames, and the wheel
 * status.
 */
using Microsoft.Xna.Framework.Input;
namespace GALRALIX.SludgeEngine.Base
{
    public interface IMouseController
    {
        float MouseWheelStatus { get; }
        MouseState CurrentState { get; }
        MouseState PreviousState { get; }
    }
}
