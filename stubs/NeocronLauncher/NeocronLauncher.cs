// Stand-in for the Neocron game launcher, a host program that can't be had here.
// It only says that it was started, so that NCLog's Go can start something real.
namespace NeocronLauncher
{
	using System;

	/// ------------------------------
	/// Launcher stand-in.
	/// ------------------------------
	public class NeocronLauncher
	{
		static int Main()
		{
			Console.WriteLine("Neocron launcher stand-in started.");
			return 0;
		}
	}
}
