/*
 * Splits the loaded initiatives by end date against today, re-evaluated on every read, and builds
 * a straight-line budget series from the weekly statuses in Status, which stays null until
 * assigned.
 */
namespace TelerikMvcPrototype.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using ProjectManagementData;
    using System;

    public class ReportsModel : BaseModel
    {
        IEnumerable<WeeklyStatus> _status;
        public IEnumerable<Initiative> InProgressInitiatives
        {
            get
            {
                return Initiatives.Where(i => i.EndDate >= DateTime.Today);
            }
        }

        public IEnumerable<Initiative> CompletedInitiatives
        {
            get
            {
                return Initiatives.Where(i => i.EndDate < DateTime.Today);
            }
        }

        public bool HasInProgress
        {
            get { return Initiatives.Where(i => i.EndDate >= DateTime.Today).Any(); }
        }

        public bool HasCompleted
        {
            get { return Initiatives.Where(i => i.EndDate < DateTime.Today).Any(); }
        }

        public IEnumerable<WeeklyStatus> Status {
            get { return _status; }
            set { _status = value; }
        }

        public IEnumerable<decimal> IdealBudget {
            get { return CalculateIdealBudget(Status); }
        }

        /// <summary>
        /// Starts at the first cost and adds the mean week-to-week change once per later status,
        /// ending at the last cost: costs 100, 130, 160, 220 change by 120 in total, average 40,
        /// giving 100, 140, 180, 220.
        /// </summary>
        private static IEnumerable<decimal> CalculateIdealBudget(IEnumerable<WeeklyStatus> weeklyStatus) {
            // Null input returns a fixed five-value series, while an empty input returns an empty
            // list.
            if (weeklyStatus == null)
                return new List<decimal>() { 100, 200, 300, 400, 500 };
            var values = weeklyStatus.ToArray();
            if (values.Length == 0)
                return new List<decimal>();
            decimal cumChange = 0;
            for (int i = 0; i < weeklyStatus.Count() - 1; i++) {
                cumChange += values[i + 1].Cost - values[i].Cost;
            }
            decimal next = weeklyStatus.First().Cost;
            // A single status gives an increment of 0, so the result holds just its cost.
            decimal aveIncrement = values.Length > 1 ? cumChange / (weeklyStatus.Count() - 1) : 0;
            List<decimal> results = new List<decimal>() { next };

            for (int i = 1; i < weeklyStatus.Count(); i++) {
                next += aveIncrement;
                results.Add(next);
            }
            return (results);
        }

    }
}
