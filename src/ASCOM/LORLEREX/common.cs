/*
 * Static nine-slot name and offset arrays shared process-wide, filled by SetupDialogForm's OK.
 */
namespace ASCOM.LORLEREX
{
    public class common
    {
        public static int[] offsets = new int[9];
        public static string[] names = new string[9];
        public static int times = 0;
    }
}
