/*
 * Declares a unit whose static constructor runs the class constructors of the VCL units it depends
 * on and then calls Inicjalizacja, which has an empty body.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;

namespace FileDetailsStringGrid.Units
{
    public sealed class FileDetailsStringGrid
   {
      /// <summary>
      /// Makes sure each listed unit is initialised before this one.
      /// </summary>
      static FileDetailsStringGrid()
      {
         RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Grids).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
         Inicjalizacja();
      }

      #region TFileDetailsStringGrid

      /// <summary>
      /// Has no fields or members, so it carries no data.
      /// </summary>
      public struct TFileDetailsStringGrid
      {
      }
      #endregion

      public static void Inicjalizacja()
      {
      }
   }
}
