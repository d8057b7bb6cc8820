using System;

namespace RoadrunnerIFApp
{
    public static class Utils
    {
        /// <summary>
        /// Times are in milliseconds. threeDigits keeps thousandths, otherwise hundredths are
        /// shown. Minutes lead from one minute and hours from one hour: 65432 gives 1:05.432.
        /// </summary>
        public static string convertTimeToString(int time, bool threeDigits)
        {
            int hours = time / 3600000;
            int minutes = time / 60000 % 60;
            int seconds = time / 1000 % 60;
            string fraction = threeDigits ? (time % 1000).ToString("000") : (time % 1000 / 10).ToString("00");

            if (hours > 0)
                return hours + ":" + minutes.ToString("00") + ":" + seconds.ToString("00") + "." + fraction;
            if (minutes > 0)
                return minutes + ":" + seconds.ToString("00") + "." + fraction;
            return seconds + "." + fraction;
        }

        /// <summary>
        /// Rounds up to the next hundredth of a second: 65431 gives 65440, 65430 stays.
        /// </summary>
        public static int roundTimeUp(int time)
        {
            return (time + 9) / 10 * 10;
        }
    }
}
