// The program's start: C# starts at a method named Main; the Delphi entry is MDXPrzykladAudio1.ap.
namespace MDXPrzykladAudio1.Units {
    static class Program {
        [System.STAThread()]
        static void Main() {
            MDXPrzykladAudio1.ap();
        }
    }
}
