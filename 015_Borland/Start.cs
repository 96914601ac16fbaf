// The start of MDXPrzyklad15: Delphi named the program's entry ap, so Main calls it.
namespace MDXPrzyklad15.Units
{
	public static class Start
	{
		[System.STAThread]
		public static void Main()
		{
			MDXPrzyklad15.ap();
		}
	}
}
