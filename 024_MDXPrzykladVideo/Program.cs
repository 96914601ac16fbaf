// The program's start: C# starts at a method named Main; the Delphi entry is MDXPrzykladVideo.ap.
namespace MDXPrzykladVideo.Units {
    static class Program {
        [System.STAThread()]
        static void Main() {
            MDXPrzykladVideo.ap();
        }
    }
}
