/*
 * Declares data access for SCMDLDto: SqlMap-based reads and writes, a CommonDto code lookup,
 * transaction calls, and a set of named operations that each return a string.
 */
using DorleVia.Models.Dto;
using DorleVia.Models.Dto.SCMDL;
using System.Collections.Generic;
namespace DorleVia.Models.Repository.SCMDL
{
    public interface SCMDLRepository_I
    {
        IList<CommonDto> DropDownCodeList(string SqlMap, CommonDto ComnD);
        SCMDLDto Select(string SqlMap, SCMDLDto MD);
        IList<SCMDLDto> SelectList(string SqlMap, SCMDLDto MD); //그리드
        IList<SCMDLDto> List(string SqlMap, SCMDLDto MD); //목록
        string SelectString(string SqlMap, SCMDLDto MD);

        void Insert(string SqlMap, SCMDLDto MD);
        void Update(string SqlMap, SCMDLDto MD);
        void Delete(string SqlMap, SCMDLDto MD);
        /// <summary>
        /// This is the only named operation that also takes a SqlMap. Every named operation after
        /// it takes just the SCMDLDto.
        /// </summary>
        string SCM_ConfirmOrder_I(string SqlMap, SCMDLDto MD);
        string SCM_ConfirmOrder_All_I(SCMDLDto MD);
        void Begin();
        void Commit();
        void RollBack();

        /// <summary>
        /// These named operations return a string, while Insert, Update and Delete return nothing.
        /// </summary>
        string SCM_ITEM_I(SCMDLDto MD);
        string SM_ORDER_HQ_WEB_I(SCMDLDto MD);
        string SM_ORDER_HQ_WEB_ALL_D(SCMDLDto MD);
        string SM_ORDER_HQ_WEB_D_D(SCMDLDto MD);
        string SM_ORDER_HQ_WEB_PRCHK(SCMDLDto MD);
        string SCM_RETURN_I(SCMDLDto MD);
        string SCM_RETURN_ALL_D(SCMDLDto MD);
        string SCM_RETURN_D_D(SCMDLDto MD);
    }
}
