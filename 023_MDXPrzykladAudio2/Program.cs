// The program's start: C# starts at a method named Main; the Delphi entry is MDXPrzykladAudio2.ao.
namespace MDXPrzykladAudio2.Units {
    static class Program {
        [System.STAThread()]
        static void Main() {
            MDXPrzykladAudio2.ao();
        }
    }
}
