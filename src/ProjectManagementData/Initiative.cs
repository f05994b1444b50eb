/*
 * Holds one Initiative row as the data context fills it: a name, a budget and a start and end
 * date.
 */
namespace ProjectManagementData
{
    using System;

    public class Initiative
    {
        public string Name { get; set; }
        public decimal Budget { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
