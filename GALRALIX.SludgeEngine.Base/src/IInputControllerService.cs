/*
 * Answers whether the input for a given Actions value is currently down.
 */
namespace GALRALIX.SludgeEngine.Base
{
    public interface IInputControllerService
    {
        bool IsKeyDown( Actions action );
    }
}
