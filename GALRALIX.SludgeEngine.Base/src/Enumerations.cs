/*
 * Plain enumerations shared across the engine: kinds of unit movement, actor behaviour states,
 * mouse button phases, named input actions and the two camera modes.
 * IInputControllerService.IsKeyDown is queried with the Actions values.
 */
namespace GALRALIX.SludgeEngine.Base
{
    public enum UnitType
    {
        Flying,
        Hovering,
        Wheeled,
        Water,
        Biped
    }

    public enum ActorState
    {
        Rest,
        Rotating,
        Moving,
        AttackRotating,
        AttackMoving,
        AttackInRange
    }

    public enum MouseStates
    {
        Rest,
        Click,
        Drag,
        Release
    }

    public enum Actions
    {
        CameraLeft,
        CameraRight,
        CameraUp,
        CameraDown,
        MovementLeft,
        MovementRight,
        MovementUp,
        MovementDown,
        MenuLeft,
        MenuRight,
        MenuUp,
        MenuDown,
        Enter,
        Escape,
        Ship,
        Tank
    }

    public enum CameraEnumerations
    {
        Rts,
        Chase
    }
}
