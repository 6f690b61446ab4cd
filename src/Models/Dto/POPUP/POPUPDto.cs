/*
 * POPUPDto extends CommonDto with the fields that popup screens bind to, and it has no methods or
 * logic. Members sit in two regions: one for shop and customer selection, and one headed stock
 * lookup that also holds item, date-range, customer, store and staff fields. Codes and names are
 * strings, quantities, price and rate are decimals, and FL_IMAGE holds raw bytes. Many names
 * repeat those in SCMDLDto, but the two classes share nothing beyond the CommonDto base, and
 * values move between them only by explicit copying.
 */
namespace DorleVia.Models.Dto.POPUP
{
    using System.Web.Mvc;
    
    public class POPUPDto : CommonDto
    {
        #region 지점거래처선택 필드
        public string OP_POPPARAM { get; set; }

        public string OP_SELGB { get; set; }

        public string TX_SELSTR { get; set; }

        public string CD_SHOP { get; set; }

        public string NM_SHOP { get; set; }

        public string CD_CUST { get; set; }

        public string NM_CUST { get; set; }

        public string NM_CEO { get; set; }

        public string NO_BIZ { get; set; }
        #endregion

        #region 재고조회 필드
        public string CD_ITEMTYPE { get; set; }

        public string CD_SYSITEM { get; set; }

        public string CD_ITEM { get; set; }

        public string NM_ITEM { get; set; }

        public string TX_SPEC { get; set; }

        public string NM_UNIT { get; set; }

        public string NO_PMOR { get; set; }

        public string NO_PMORSUB { get; set; }

        public string NO_PMCR { get; set; }

        public string NO_PMCRSUB { get; set; }

        public string DT_COMP1 { get; set; }

        public string DT_COMP2 { get; set; }

        public string DT_REQDELI { get; set; }

        public string CD_VAT { get; set; }

        /// <summary>
        /// 품번별 무상구분코드 체크
        /// </summary>
        public string CD_FREETYPE { get; set; }

        /// <summary>
        /// Decimal members read as 0 when unset, so zero cannot be told apart from a missing value.
        /// </summary>
        public decimal UP_PRICE { get; set; }

        public decimal QT_ORDER { get; set; }

        public decimal QT_DELIVERY { get; set; }

        public decimal QT_KI { get; set; }

        public decimal QT_JAN { get; set; }

        public decimal QT_BOX { get; set; }

        public decimal QT_OUTBOX { get; set; }

        public decimal RT_SUN { get; set; }

        /// <summary>
        /// Null until assigned; nothing here creates an empty array.
        /// </summary>
        public byte[] FL_IMAGE { get; set; }

        public string gridrow { get; set; }

        public string TX_NOTE { get; set; }   

        public string TX_SUN { get; set; }

        public string gubun { get; set; }

        public string FromDate  {get; set; }

        public string ToDate  {get; set; }

        public string MeNo  {get; set; }

        public string EventName  {get; set; }

        public string itemcode { get; set; }

        public string itemcode1 { get; set; }

        public string itemname { get; set; }

        public string spec { get; set; }

        public string sm_div { get; set; }

        public string unit { get; set; }

        public string DelDate { get; set; }

        public string CustCode { get; set; }

        public string CustName { get; set; }

        public string cu_sano { get; set; }

        public string cu_master { get; set; }

        public string typecode { get; set; }

        public string CUSTGB { get; set; }

        /// <summary>
        /// The only SelectList member, paired with the CUSTGB string. It stays null until assigned,
        /// and ConstructSelect iterates it, so it needs a value before being passed there.
        /// </summary>
        public SelectList CMB_CUSTGB { get; set; }

        public string StoreCode { get; set; }

        public string StoreName { get; set; }

        public string KS_SABUN { get; set; }

        public string KS_NAME { get; set; }

        #endregion
        
    }
}
