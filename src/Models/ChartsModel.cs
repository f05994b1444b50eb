/*
 * Loads every weekly status row in week order through the context from BaseModel, copies each into
 * a WeeklyStatusBus and exposes them as a read-only BindingList.
 */
using System.ComponentModel;
using System.Linq;

namespace TelerikMvcPrototype.Models
{
    public class ChartsModel : BaseModel
    {

        public BindingList<WeeklyStatusBus> Status { get; set; }

        public ChartsModel()
        {
            // The projection is part of the query, so only the listed columns are read; nothing
            // runs until ToList below.
            var datasource = from ws in _entities.WeeklyStatus.OrderBy(ws => ws.WeekOf)
                             select new WeeklyStatusBus()
                                        {
                                            Id = ws.Id,
                                            WeekOf = ws.WeekOf,
                                            Cost = ws.Cost,
                                            InitiativeId = ws.InitiativeId,
                                            ActiveDefectCount = ws.ActiveDefectCount,
                                            ResolvedDefectCount = ws.ResolvedDefectCount,
                                            ClosedDefectCount = ws.ClosedDefectCount,
                                            OtherDefectCount = ws.OtherDefectCount,
                                        };
            // The items are plain copies, not tracked entities, so this list is a fixed snapshot
            // and nothing written to it reaches the database.
            Status = new BindingList<WeeklyStatusBus>(datasource.ToList())
                         {
                             AllowEdit = false,
                             AllowNew = false,
                             AllowRemove = false,
                             RaiseListChangedEvents = false
                         };
        }
    }
}
