/*
 * Defines the HUD's default position and builds three MSCLoader settings from it, each passing a
 * RallyTimes member.
 */
using MSCLoader;

namespace RallyTimes
{
    class SettingsVars
    {
        public static float hudPosX = -11f;
        public static float hudPosY = 5.6f;

        /// <summary>
        /// Static fields initialize in textual order, so hudPosX already holds -11 here.
        /// </summary>
        public static Settings PosX = new Settings("posx", "Position  X", hudPosX, RallyTimes.HUDPosX);
        public static Settings PosY = new Settings("posy", "Position Y", hudPosY, RallyTimes.HUDPosY);
        public static Settings toggle = new Settings("toggle", "Toggle", true, RallyTimes.HUDToggle);
    }
}
