/*
 * Adds page state to the base initiatives: an empty deliverable list, a blank Initiative and
 * WeeklyStatus with zero money and counts and dates from today, a computed previous-Saturday week
 * and a summed defect total.
 */
using System;
using System.Collections.Generic;
using ProjectManagementData;

namespace TelerikMvcPrototype.Models
{
    public class InitiativeModel : BaseModel
    {
        public IEnumerable<Deliverable> Deliverables { get; set; }
        private DateTime _currentWeek;

        /// <summary>
        /// Every read recomputes the value from today's date and stores it in the field.
        /// </summary>
        public DateTime CurrentWeek
        {
            get
            {
                // DayOfWeek counts Sunday as 0, so going back that many days plus one reaches the
                // Saturday before today: Wednesday (3) steps back 4 days, Sunday back 1, Saturday
                // back 7.
                var dayOfWeek = (int)DateTime.Today.DayOfWeek;
                _currentWeek = DateTime.Today.AddDays(-dayOfWeek - 1);
                return _currentWeek;
            }
            set
            {
                _currentWeek = value;
            }
        }

        public Initiative CurrentInitiative { get; set; }

        public WeeklyStatus CurrentStatus { get; set; }

        public int TotalDefectCount
        {
            get
            {
                // A null status gives 0 and each null count adds 0, so 2 active, 5 closed, null
                // resolved and 1 other total 8.
                return CurrentStatus == null ? 0 : (CurrentStatus.ActiveDefectCount ?? 0)
                                                     + (CurrentStatus.ClosedDefectCount ?? 0) 
                                                     + (CurrentStatus.ResolvedDefectCount ?? 0) 
                                                     + (CurrentStatus.OtherDefectCount ?? 0);
            }
        }

        public InitiativeModel()
        {
            Deliverables = new List<Deliverable>();
            CurrentInitiative = new Initiative
                                    {
                                        Budget = 0.00M,
                                        StartDate = DateTime.Today,
                                        EndDate = DateTime.Today.AddMonths(1)
                                    };
            CurrentStatus = new WeeklyStatus
                                {
                                    WeekOf = DateTime.Today,
                                    Cost = 0.00M,
                                    ActiveDefectCount = 0,
                                    ClosedDefectCount = 0,
                                    ResolvedDefectCount = 0,
                                    OtherDefectCount = 0
                                };
        }

    }
}
