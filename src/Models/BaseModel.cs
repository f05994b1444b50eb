/*
 * Common base for the page models: the constructor opens an entity context and loads every
 * Initiative, sorted by name, into a BindingList that derived models read and filter.
 */
using System.ComponentModel;
using System.Data;
using System.Linq;
using ProjectManagementData;

namespace TelerikMvcPrototype.Models
{
    public class BaseModel
    {
        /// <summary>
        /// Derived models query other entity sets through this same context.
        /// </summary>
        internal ProjectManagementEntities _entities { get; set; }
        public BindingList<Initiative> Initiatives { get; set; }

        public BaseModel()
        {
            _entities = new ProjectManagementEntities();
            Initiatives = new BindingList<Initiative>(_entities
                                                          .Initiative
                                                          .OrderBy(i => i.Name)
                                                          .ToList())
            {
                AllowEdit = true,
                AllowNew = true,
                AllowRemove = true,
                RaiseListChangedEvents = false
            };
        }
    }
}
