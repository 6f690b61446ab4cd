/*
 * View model wrapping an SCMDLDto in MD; the parameterless constructor leaves MD null until it is
 * assigned.
 */
using DorleVia.Models.Dto.SCMDL;

namespace DorleVia.Models.Model.SCMDL
{
    public class SCMDLModel : ComnModel
    {
        public SCMDLDto MD
        {
            get;
            set;
        }

        public SCMDLModel()
        {
        }

        public SCMDLModel(SCMDLDto dto)
            : this()
        {
            this.MD = dto;
        }
    }
}
