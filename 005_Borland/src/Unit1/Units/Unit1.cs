/*
 * The static constructor calls the empty Initialize once, before Unit1 is first used.
 */
namespace Unit1.Units
{
	public sealed class Unit1
	{
		
		public static void Initialize()
		{
		}
		
		static Unit1()
		{
			Initialize();
		}
	}
}
