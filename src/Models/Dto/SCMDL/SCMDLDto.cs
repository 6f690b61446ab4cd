/*
 * SCMDLDto extends CommonDto with a large flat set of auto-properties and no methods. It mixes
 * reference-number pairs named NO_X and NO_XSUB, decimal quantities and amounts, int check and
 * option flags, string codes and names, and byte arrays for images. It also has properties with
 * Korean names, and a second region of search fields with their SelectList combos. Any property
 * can be read by ConvertExcel through its exact name, so a column list given there must match
 * these names letter for letter.
 */
namespace DorleVia.Models.Dto.SCMDL
{
    using System.Web.Mvc;

    public class SCMDLDto : CommonDto
    {
        #region 필드
        /// <summary>
        /// Reference numbers come in pairs of a main number and a SUB number held as separate
        /// strings; nothing in the class ties one to the other.
        /// </summary>
        public string NO_SCMDLSUB { get; set; }

        public string NO_SCMDL { get; set; }

        public string NO_SCMDL_CUST { get; set; }

        public string NO_SCMRT { get; set; }

        public string NO_SCMRTSUB { get; set; }

        public string NO_PMOR { get; set; }

        public string NO_PMORSUB { get; set; }

        public string NO_PMWE { get; set; }

        public string NO_PMWEWUB { get; set; }

        public string NO_PMPC { get; set; }

        public string NO_PMPCSUB { get; set; }

        public string NO_PRCS { get; set; }

        public string NM_PRCS { get; set; }

        public string ST_CLOSE { get; set; }

        public string ST_CONFIRM { get; set; }

        /// <summary>
        /// 품번별 무상구분코드 체크
        /// </summary>
        public string CD_FREETYPE { get; set; }

        /// <summary>
        /// An int flag sits beside the string NM_CLOSE; the class does not derive either from the
        /// other.
        /// </summary>
        public int CK_CLOSE { get; set; }

        public string NM_CLOSE { get; set; }

        /// <summary>
        /// All quantity and amount members are decimals that default to 0, so an unset quantity and
        /// a real zero look the same.
        /// </summary>
        public decimal QT_ORDER { get; set; }

        public decimal QT_BUY { get; set; }

        public decimal QT_ENTER { get; set; }

        public decimal QT_TOTENTER { get; set; }

        public decimal RT_SUN { get; set; }
    
        public decimal QT_UNITPERORDER { get; set; }

        public decimal QT_KI { get; set; }
        //AM_ORDER : 금액, TotAmt : 공급가액(NEW DB에서 당장 AM_ORDER ->AM_TOT으로 이관 안될것 같아 별도 사용)
        public decimal AM_ORDER { get; set; }

        public decimal TotAmt { get; set; }

        public decimal AM_DELIVERY { get; set; }

        //AM_TOT : 금액, AM_TOT_S(공급률  AM_TOT_M(부가)
        public decimal AM_TOT { get; set; }
        public decimal AM_TOT_S { get; set; }
        public decimal AM_TOT_M { get; set; }

        public decimal AM_VAT { get; set; }

        public decimal UP_PRICE { get; set; }

        public decimal QT_BOX { get; set; }

        public decimal QT_WEIGHT { get; set; }

        public string DT_COMP1 { get; set; }

        public string DT_COMP2 { get; set; }

        public string CD_CUST { get; set; }

        public string NM_CUST { get; set; }

        public string CD_SYSITEM { get; set; }

        public string CD_ITEM { get; set; }

        public string NM_ITEM { get; set; }

        public string TX_SPEC { get; set; }

        public string NM_UNIT { get; set; }

        public decimal QT_DELIVERY { get; set; }

        public decimal QT_PLTUNIT { get; set; }

        public decimal CT_PLT { get; set; }

        public decimal QT_PLTJAN { get; set; }

        public decimal QT_OBUNIT { get; set; }

        public decimal CT_OB { get; set; }

        public decimal QT_OBJAN { get; set; }

        public string TX_NOTE { get; set; } 

        public string TX_NOTE_H { get; set; }
         
        public string TX_NOTE_D { get; set; }

        public string TX_SUN { get; set; }

        public string CD_WAREHOUSE { get; set; }

        public string NM_WAREHOUSE { get; set; }
        
        public string CD_VAT { get; set; }

        public string CD_BARCODE { get; set; }

        public int GB { get; set; }

        public string GBNM { get; set; }

        public string DT_SELDATE_F { get; set; }

        public string DT_SELDATE_E { get; set; }

        public int OP_QORK { get; set; }

        public string NO_PAPERS { get; set; }

        /// <summary>
        /// Both image members are null until assigned, and ConvertExcel would render them only as
        /// the array's type name.
        /// </summary>
        public byte[] BL_BILLIMAGE { get; set; }

        public byte[] BL_BARIMAGE { get; set; }

        public string NO_MAKE { get; set; }

        public string NO_LOT { get; set; }

        public string OP_GB { get; set; }

        public string NO_SUB { get; set; }

        /// <summary>
        /// The CK_, OP_ and CHK_ flags are ints defaulting to 0, while CK_CONFIRM below is a
        /// string; each keeps its own type.
        /// </summary>
        public int CK_PRINT { get; set; }

        public int CK_PRINTDOC { get; set; }

        public int CK_PRINTDOC2 { get; set; }

        public int OP_PRINTGB { get; set; }

        public int OP_PRINTCHK { get; set; }

        public int OP_PRINTDOCCHK { get; set; }

        public int OP_PRINTDOC2CHK { get; set; }

        public int CHK_TERMSUM { get; set; }

        public int CHK_LOT { get; set; }

        public int CK_SAVE { get; set; }

        public string CD_WHGB { get; set; }

        public string DELIVERY { get; set; }

        /// <summary>
        /// 2013.01.15 외박스,내박스 컬럼 추가
        /// </summary>
        public decimal QT_OUTBOX { get; set; }

        public decimal QT_INBOX { get; set; }

        /// <summary>
        /// 2013.01.24 원산지 컬럼 추가
        /// </summary>
        public string ORIGIN { get; set; }

        /// <summary>
        /// 2013.01.24 서식저장여부 컬럼 추가
        /// </summary>
        public string DIVSAVE { get; set; }

        /// <summary>
        /// 2013.02.18 신규입력ResellerCustEntry 바코드 횡대용
        /// </summary>
        public string CD_BIGBAR { get; set; }
        public string CD_MIDBAR { get; set; }
        public string CD_SMALLBAR { get; set; }
        public string CD_QR { get; set; }

        public decimal AM_PACKAGESIZE { get; set; }

        public decimal QT_BIGBOX { get; set; }

        public decimal QT_MIDBOX { get; set; }

        public string CD_CUSTITEM { get; set; }

        public string NM_ITEM_SEP { get; set; }

        /// <summary>
        /// 2013.02.18 신규입력ResellerItemMasterImgUpload
        /// </summary>
        public string CD_IMG { get; set; }

        public string NM_TYPE { get; set; }

        /// <summary>
        /// These SelectList members are null until a controller fills them, and ConstructSelect
        /// needs a non-null list to iterate.
        /// </summary>
        public SelectList CMB_ITEMGUBUN { get; set; }

        public SelectList CMB_ITEMCATEGORY { get; set; }

        public SelectList CMB_ITEMTYPE1 { get; set; }

        public SelectList CMB_ITEMTYPE2 { get; set; }

        public SelectList CMB_ITEMTYPE3 { get; set; }

        /// <summary>
        /// Unlike the other CMB_ members, CMB_ORIGN and CMB_DIVSAVE are plain strings, so
        /// ConstructSelect cannot take them.
        /// </summary>
        public string CMB_ORIGN { get; set; }

        public string CMB_DIVSAVE { get; set; }

        public string CD_ITEMGUBUN { get; set; }

        public string NM_ITEMGUBUN { get; set; }

        public string CD_ITEMCATEGORY { get; set; }

        public string NM_ITEMCATEGORY { get; set; }

        public string CD_LARGETYPE { get; set; }

        public string NM_LARGETYPE { get; set; }

        public string CD_MIDTYPE { get; set; }

        public string NM_MIDTYPE { get; set; }

        public string CD_SMALLTYPE { get; set; }

        public string NM_SMALLTYPE { get; set; }

        public string CK_CONFIRM { get; set; }

        public string DT_REQDELI { get; set; }

        public string DT_ENTER { get; set; }

        public string DT_DELIVERY { get; set; }

        public decimal QT_RETURN { get; set; }

        public string NO_PMCR { get; set; }

        public string NO_PMCRSUB { get; set; }

        public string CD_SHOP { get; set; }

        public string NM_SHOP { get; set; }

        public string CD_RETURN { get; set; }

        public decimal  QT_MINPERORDER  { get; set; }

        public decimal  QT_JAN  { get; set; }

        public decimal  QT_DELIVERY_T  { get; set; }

        public decimal QT_ENTER_T { get; set; }

        public string ST_STATE { get; set; } //발주상태1(수정가능상태/수정불가능상태)

        public string ST_ENTERSTATE { get; set; } //발주상태2(입하상태/미입하상태)

        public string TX_EXCELPATH { get; set; }

        public string NM_PROCESS { get; set; }

        public string NO_SCM { get; set; }
        public string NO_SCMSUB { get; set; }

        /// <summary>
        /// Korean property names are ordinary C# identifiers, so reflection, as in ConvertExcel,
        /// finds them by that exact string.
        /// </summary>
        public string 시스템품번 { get; set; }

        public string 품번 { get; set; }

        public string 품명 { get; set; }

        public string 바코드대 { get; set; }

        public string 바코드중 { get; set; }

        public string 바코드소 { get; set; }

        public string  QR코드 { get; set; }

        public string 제조사품번 { get; set; }

        /// <summary>
        /// This and the following Korean-named numeric members are decimals, so they hold 0 rather
        /// than null when unset.
        /// </summary>
        public decimal 납품가능일 { get; set; }

        public decimal 최소발주량{ get; set; }

        public decimal 발주단위수량  { get; set; }

        public decimal 소포장  { get; set; }

        public decimal 중량kg  { get; set; }

        public decimal 패키지사이즈  { get; set; }

        public decimal 대BOX사이즈  { get; set; }

        public decimal 중BOX사이즈  { get; set; }
        #endregion

        #region 검색필드
        /// <summary>
        /// The search region starts here; its combos are SelectLists while the matching selected
        /// values, such as gSale and gPrice, are strings.
        /// </summary>
        public SelectList CMB_gSale { get; set; }

        public SelectList CMB_SaleDIv { get; set; }

        public SelectList CMB_gDelivery{ get; set; }

        public SelectList CMB_gPrice { get; set; }

        public string gubun { get; set; }
        //발주번호(ER_003)
        public string SoNo { get; set; }

        //발주순번(ER_003)
        public string SoSubNo { get; set; }

        public string gSale { get; set; }
        //디비에 들어가는 구매형태(일반, 위탁)
        public string gDelivery { get; set; }

        public string gPrice { get; set; }
        //디비에 들어가는 매입,총판, 지점(SM1, SM2, SM3)
        public string gSellType { get; set; }
        //편의점무료품코드 무상, 유상(1:무상, 0:유상)
        public int gFree { get; set; }

        /// <summary>
        /// An int defaulting to 0, like gFree above it.
        /// </summary>
        public int gManage { get; set; }

        public string itemcode { get; set; }

        public string Chk_HW { get; set; }

        public string Chk_HW_H { get; set; }

        public string gDeliverySub { get; set; }

        public string itemcode1 { get; set; }

        public string itemname { get; set; }

        public string spec { get; set; }

        public string unit { get; set; }

        /// <summary>
        /// Qty, Price, Amount and VatAmt are decimals, unlike DeliPrice and Amount_V further down,
        /// which are strings.
        /// </summary>
        public decimal Qty { get; set; }

        public decimal Price { get; set; }

        public decimal rate { get; set; }

        public decimal UnitPrice { get; set; }

        public decimal SalePrice { get; set; }

        public decimal Amount { get; set; }

        public decimal VatAmt { get; set; }

        //발주요구일
        public string Duedate { get; set; }

        //입하요구일
        public string DelDate { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// The name is used as it stands; being an int, it reads 0 when unset.
        /// </summary>
        public int CancleFlag { get; set; }

        public string bx_scmcode { get; set; }

        public string deliorder { get; set; }

        public string dorderphone { get; set; }

        public string delito { get; set; }

        public string deliadress { get; set; }

        public string tophone { get; set; }
        //납품요청 사항
        public string delirequest { get; set; }

        public string CustCode { get; set; }

        public string CustName { get; set; }

        public string ConDate { get; set; }

        public string ManCode { get; set; }

        public string ManName { get; set; }

        public string MeNo { get; set; }

        public string EventName { get; set; }

        public string FromDate { get; set; }

        public string ToDate { get; set; }

        public string typecode { get; set; }

        public string subcode { get; set; }

        public string subname { get; set; }

        public string SaleDiv { get; set; }

        public string PriceDiv { get; set; }

        public string DeliveryDiv { get; set; }

        /// <summary>
        /// These _H members repeat earlier names with a suffix, as TX_NOTE_H does beside TX_NOTE.
        /// They are separate properties, and nothing in the class copies values between them.
        /// </summary>
        public string DelDate_H { get; set; }

        public decimal Amount_H { get; set; }

        public decimal VatAmt_H { get; set; }

        public decimal TotAmt_H { get; set; }

        /// <summary>
        /// A separate decimal from Price; setting one leaves the other unchanged.
        /// </summary>
        public decimal Price_s { get; set; }
        //발주상세 구매형태     
        public string gDeliverySub_COMBO { get; set; }
        //요구일자  시작, 종료
        public string ConDateFrom { get; set; }

        public string ConDateTo { get; set; }
        //입하요구일자 시작, 종료
        public string DelDateFrom { get; set; }

        public string DelDateTo { get; set; }
        //주소 2012-04-26 추가
        public string co_juso { get; set; }
        //발송번호 2012-04-26 추가
        public string DsUnsongNO { get; set; }

        public string ContList { get; set; }

        public string DeliMan { get; set; }

        public string Factory { get; set; }

        public string Delitophone { get; set; }

        public string Cellphone { get; set; }

        public string ReceiveDate { get; set; }

        public string Consignee { get; set; }

        public string CBranch { get; set; }

        public string DSBranch { get; set; }

        public string DeliBranch { get; set; }

        public string OrderNo { get; set; }

        public string Itemname1 { get; set; }

        public string itemname2 { get; set; }

        public string Sunbul { get; set; }

        public string DeliPrice { get; set; }

        public string DeliDate { get; set; }

        public string DeliComBranch { get; set; }

        public string DeliCom { get; set; }

        /// <summary>
        /// A string, whereas Amount is a decimal, so the two hold different kinds of value for
        /// similar names.
        /// </summary>
        public string Amount_V { get; set; }

        /// <summary>
        /// A string, unlike the int CHK_ flags above, so an unset value reads null rather than 0.
        /// </summary>
        public string CHK_QTY { get; set; }

        #endregion
    }
}
