/*
 * Returns the MSC machine hall path when running MySummerCar and the MWC path for any other game;
 * the Logging path and the light-rig paths are built on it.
 */
using MSCLoader;

namespace BetterLogs
{
	public static class ShedPaths
	{
		public static readonly string MSC = "YARD/MachineHall";

		public static readonly string MWC = "YARD/Others/MachineHall";

		public static string GetCurrentPath()
		{
			return ModLoader.CurrentGame == Game.MySummerCar ? ShedPaths.MSC : ShedPaths.MWC;
		}

		public static string GetLoggingPath()
		{
			return ShedPaths.GetCurrentPath() + "/Logging";
		}
	}
}
