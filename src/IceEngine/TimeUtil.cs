/*
 * Each field comes from integer division, and minutes are not wrapped into hours, so 3600000 ms
 * gives 60:00.00.
 */
namespace IceEngine.Utils
{
	public class TimeUtil
	{
		// minutes:seconds.hundredths, 65300 giving "01:05.30".
		public static string FormatMilliSecondsToString(int milliSeconds)
		{
			return string.Format("{0:00}:{1:00}.{2:00}", milliSeconds / 60000, milliSeconds / 1000 % 60, milliSeconds / 10 % 100);
		}
	}
}
