/*
 * Declares a callback contract with one parameterless BeforeFree method.
 */
namespace Borland.Delphi
{
    public interface IFreeNotify
    {

        // 
        // Public methods
        // 
        void BeforeFree();
    }
} // Borland.Delphi
