/*
 * Finds a top-level window of a given process: GetMainWindowHandle clears the shared static field,
 * has EnumWindows pass each top-level window and the process id to ZbadajOkno, then returns the
 * handle the callback stored. The callback halts enumeration at the first window owned by that
 * process, so the result is the first match in enumeration order, or 0 if none.
 */
using Borland.Delphi;  // Delphi language extensions
using Borland.Vcl;  // VCL Forms

namespace PobieranieUchwytuOkna.Units
{
    public sealed class PobieranieUchwytuOkna
    {
        internal static int uchwytSzukanegoOkna;
        
        static PobieranieUchwytuOkna()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Windows).TypeHandle);
            PobieranieUchwytuOkna.Inicjalizacja();
        }

        internal static LongBool ZbadajOkno([Borland.Vcl.HWND] uint uchwytBadanegoOkna, int identyfikatorSzukanegoProcesu)
        {
            // Nonzero (true) tells EnumWindows to continue; the 0 set on a match stops it.
            LongBool RetVal = unchecked((LongBool) (-1L));
            // Skips a handle whose bits are all ones, since only its complement is zero.
            if (~uchwytBadanegoOkna != 0U)
            {
                uint identyfikatorProcesuUchwytu;
                Borland.Vcl.Units.Windows.GetWindowThreadProcessId(uchwytBadanegoOkna, out identyfikatorProcesuUchwytu);
                if (identyfikatorSzukanegoProcesu == identyfikatorProcesuUchwytu)
                {
                    PobieranieUchwytuOkna.uchwytSzukanegoOkna = unchecked((int) uchwytBadanegoOkna);
                    RetVal = unchecked((LongBool) 0L);
                }
            }
            return RetVal;
        }

        public static int GetMainWindowHandle(uint ProcessId)
        {
            int identyfikatorSzukanegoProcesu = unchecked((int)ProcessId);
            // Without this reset, a search with no match would return the previous call's handle.
            uchwytSzukanegoOkna = 0;
            Borland.Vcl.Units.Windows.EnumWindows(new Borland.Vcl.TFNWndEnumProc(ZbadajOkno), identyfikatorSzukanegoProcesu);
            return uchwytSzukanegoOkna;
        }

        public static void Inicjalizacja()
        {
        }

    }
}
