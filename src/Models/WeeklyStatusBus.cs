/*
 * Plain field holder for one weekly status row's week, cost, initiative and nullable defect
 * counts, filled by the ChartsModel query.
 */
namespace TelerikMvcPrototype.Models
{
    using System;

    public class WeeklyStatusBus
    {
        public int Id;
        public DateTime WeekOf;
        public decimal Cost;
        public int? InitiativeId;
        public int? ActiveDefectCount;
        public int? ResolvedDefectCount;
        public int? ClosedDefectCount;
        public int? OtherDefectCount;
    }
}
