/*
 * Formats the application's startup date as cohort labels: the day itself, and the
 * Monday-to-Sunday week that contains it, both in dd.MM.yyyy form.
 */
using System;

namespace Analytics.Amplitude.Tools
{
    public class CohortProvider
    {
        private readonly DateTime _applicationStartupDateTime;

        public CohortProvider(DateTime applicationStartupDateTime)
        {
            _applicationStartupDateTime = applicationStartupDateTime;
        }

        public string GetCohortWeek()
        {
            var weekStart = _applicationStartupDateTime.StartOfWeek(DayOfWeek.Monday);
            return weekStart.ToString("dd.MM.yyyy") + "-" + weekStart.AddDays(6).ToString("dd.MM.yyyy");
        }

        public string GetCohortDay()
        {
            return _applicationStartupDateTime.ToString("dd.MM.yyyy");
        }
    }

    public static class DateTimeExtensions
    {
        public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek)
        {
            // Subtracting DayOfWeek values can give a negative number. For a Sunday, 0 minus
            // Monday's 1 is -1, and adding 7 gives 6, so the date moves back six days to the
            // previous Monday. Date then drops the time of day.
            var diff = dt.DayOfWeek - startOfWeek;
            if (diff < 0)
                diff += 7;

            return dt.AddDays(-diff).Date;
        }
    }
}
