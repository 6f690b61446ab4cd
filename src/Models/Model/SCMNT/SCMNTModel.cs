/*
 * View model wrapping an SCMNTDto in MD; the parameterless constructor leaves MD null until it is
 * assigned.
 */
using DorleVia.Models.Dto.SCMNT;

namespace DorleVia.Models.Model.SCMNT
{
    public class SCMNTModel : ComnModel
    {
        public SCMNTDto MD
        {
            get;
            set;
        }

        public SCMNTModel()
        {
        }

        public SCMNTModel(SCMNTDto dto)
            : this()
        {
            this.MD = dto;
        }
    }
}
