/*
 * View model wrapping a POPUPDto in MD; the parameterless constructor leaves MD null until it is
 * assigned.
 */
using DorleVia.Models.Dto.POPUP;

namespace DorleVia.Models.Model.POPUP
{
    public class POPUPModel : ComnModel
    {
        public POPUPDto MD
        {
            get;
            set;
        }

        public POPUPModel()
        {
        }

        public POPUPModel(POPUPDto dto)
            : this()
        {
            this.MD = dto;
        }
    }
}
