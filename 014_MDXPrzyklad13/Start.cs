// The start of MDXPrzyklad13: Delphi named the program's entry ap, so Main calls it.
namespace MDXPrzyklad13.Units
{
	public static class Start
	{
		[System.STAThread]
		public static void Main()
		{
			MDXPrzyklad13.ap();
		}
	}
}
