/*
 * Runs SCMDLRepository statements against the real database and checks the resulting rows with
 * plain SQL through Db. The constructor deletes every order, return, purchase-order-line and item
 * row whose key starts with TS. Because of that, numbers generated for gubun or corp "TS" restart
 * at 0001 in each test. Screen grids arrive as TX_GRIDDATA, with rows joined by "@@" and fields by
 * '^'. The grid saves answer "Y^", followed by the new document number where there is one, and the
 * deletes answer a fixed Korean message. Other tests cover the generic statement members, a
 * Begin/RollBack pair and failing inserts in five repositories.
 */
using System;
using System.Linq;
using DorleVia.Models.Dto;
using DorleVia.Models.Dto.Home;
using DorleVia.Models.Dto.POPUP;
using DorleVia.Models.Dto.SCMDL;
using DorleVia.Models.Dto.SCMNT;
using DorleVia.Models.Dto.SysLogin;
using DorleVia.Models.Repository.Home;
using DorleVia.Models.Repository.POPUP;
using DorleVia.Models.Repository.SCMDL;
using DorleVia.Models.Repository.SCMNT;
using DorleVia.Models.Repository.SysLogin;
using Xunit;

namespace DorleVia.Tests
{
    public class SCMDLRepositoryTests
    {
        private readonly SCMDLRepository repository = new SCMDLRepository();
        /// <summary>
        /// Uses the same yyyyMMdd form that order numbers embed, so the expected number for gubun
        /// "TS" is "TS" + today + "0001".
        /// </summary>
        private readonly string today = DateTime.Today.ToString("yyyyMMdd");

        public SCMDLRepositoryTests()
        {
            // Headers and lines are both cleared by prefix, so a line cannot survive its deleted
            // header into the next test.
            Db.Execute("DELETE FROM hq_order WHERE SoNo LIKE 'TS%'; DELETE FROM hq_order_line WHERE SoNo LIKE 'TS%';"
                + "DELETE FROM scm_return WHERE NO_SCMRT LIKE 'TS%'; DELETE FROM scm_return_line WHERE NO_SCMRT LIKE 'TS%';"
                + "DELETE FROM purchase_order_line WHERE NO_PMOR LIKE 'TS%'; DELETE FROM item WHERE CD_SYSITEM LIKE 'TS%'");
        }

        /// <summary>Grid rows as a screen sends them: rows joined by "@@", with one character more at the end.</summary>
        private static string Grid(params string[] rows)
        {
            // For example, Grid("A^1", "B^2") gives "A^1@@B^2@".
            return string.Join("@@", rows) + "@";
        }

        private static string OrderLine(string subNo, string qty)
        {
            // Builds one order line of 26 '^'-separated fields; only the first field (sub-number)
            // and the seventh (quantity) vary. The tests below expect the dashed dates in fields
            // 2, 11 and 12 to be stored without dashes, field 19 to be stored as delirequest and
            // the last field as gDeliverySub.
            return subNo + "^2026-12-20^M01^C01^1^ITEM01^" + qty + "^1000^2000^200^2026-12-24^2026-12-22^비고^홍길동^010-1^김철수^서울^010-2^문앞^ME1^900^10^H^P1^S1^2";
        }

        [Fact]
        public void GenericMembers_RunTheNamedStatements()
        {
            // Gives Common.GetCompanyCode a department, TS_D, that maps to corp "09".
            Db.Execute("DELETE FROM department WHERE CD_DEPT = 'TS_D'; INSERT INTO department (CD_DEPT, CD_CORP) VALUES ('TS_D', '09')");
            var order = new SCMDLDto { gubun = "TS", ConDate = today };

            // No TS header exists yet for today, so the sequence statement answers 0001. Saving a
            // header under that number moves it to 0002, and deleting the header brings it back to
            // 0001. This shows that SelectString, Select, SelectList and List all run the named
            // statement.
            Assert.Equal("TS" + today + "0001", repository.SelectString("SCMDL.SP_WEB_SEQNO_S", order));
            order.SoNo = repository.Select("SCMDL.SP_WEB_SEQNO_S", order).SoNo;
            repository.Insert("SCMDL.SP_SM_ORDER_HQ_WEB_H_I", order);
            Assert.Equal("TS" + today + "0002", repository.SelectList("SCMDL.SP_WEB_SEQNO_S", order).Single().SoNo);
            // The print-check update sets CK_PRINT to 1, which is read back as a number.
            repository.Update("SCMDL.SM_ORDER_HQ_WEB_PRCHK", order);
            Assert.Equal(1, Db.Rows("SELECT CK_PRINT FROM hq_order WHERE SoNo = @SoNo", order).Single().CK_PRINT);
            repository.Delete("SCMDL.SP_SM_ORDER_HQ_WEB_ALL_D", order);
            Assert.Equal("TS" + today + "0001", repository.List("SCMDL.SP_WEB_SEQNO_S", order).Single().SoNo);
            Assert.Equal("09", repository.DropDownCodeList("Common.GetCompanyCode", new CommonDto { CD_DEPT = "TS_D" }).Single().CD_CORP);
        }

        [Fact]
        public void Transaction_RollBackUndoesWhatWasInsertedAfterBegin()
        {
            // ConDate "X" keeps these numbers apart from today's, and the TS% cleanup still
            // removes them.
            var order = new SCMDLDto { SoNo = "TSX0001", gubun = "TS", ConDate = "X" };

            // Between Begin and RollBack the repository's own statements see the uncommitted
            // header, so the next number is TSX0002. After the rollback it is TSX0001 again, which
            // shows the insert was undone.
            repository.Begin();
            repository.Insert("SCMDL.SP_SM_ORDER_HQ_WEB_H_I", order);
            Assert.Equal("TSX0002", repository.SelectString("SCMDL.SP_WEB_SEQNO_S", order));
            repository.RollBack();

            Assert.Equal("TSX0001", repository.SelectString("SCMDL.SP_WEB_SEQNO_S", order));
        }

        [Fact]
        public void Insert_ThatFails_ThrowsToTheCaller_InEachRepository()
        {
            // An empty DTO for a real statement, and unknown statement names for the other
            // repositories, must each surface as an exception instead of being swallowed.
            Assert.ThrowsAny<Exception>(() => repository.Insert("SCMDL.SP_SCM_RETURN_D_I", new SCMDLDto()));
            Assert.ThrowsAny<Exception>(() => new SCMNTRepository().Insert("SCMNT.MI_USERINFO_WEB_I", new SCMNTDto()));
            Assert.ThrowsAny<Exception>(() => new SysLoginRepository().Insert("SysLogin.NoSuchStatement", new SysDto()));
            Assert.ThrowsAny<Exception>(() => new HomeRepository().Insert("Home.NoSuchStatement", new HomeDto()));
            Assert.ThrowsAny<Exception>(() => new POPUPRepository().Insert("POPUP.NoSuchStatement", new POPUPDto()));
        }

        [Fact]
        public void ConfirmOrder_SetsTheConfirmationOfOneLine_OrOfEachGridRow()
        {
            // Adds three unconfirmed lines: one to be set by the single-line call and two by the
            // grid call.
            Db.Execute("INSERT INTO purchase_order_line (NO_PMOR, NO_PMORSUB, CK_CONFIRM) VALUES ('TS1', '1', 'N'), ('TS1', '2', 'N'), ('TS2', '1', 'N')");

            Assert.Equal("Y", repository.SCM_ConfirmOrder_I("SCMDL.SCM_OrderConfrim_I", new SCMDLDto { NO_PMOR = "TS2", NO_PMORSUB = "1", CK_CONFIRM = "Y" }));
            // Each grid row is NO_PMOR^NO_PMORSUB^CK_CONFIRM.
            Assert.Equal("Y^", repository.SCM_ConfirmOrder_All_I(new SCMDLDto { TX_GRIDDATA = Grid("TS1^1^Y", "TS1^2^Y") }));

            // Ordering by number and sub-number gives TS1/1, TS1/2, TS2/1, and all three must now
            // be 'Y'.
            Assert.Equal(new[] { "Y", "Y", "Y" }, Db.Rows("SELECT CK_CONFIRM FROM purchase_order_line WHERE NO_PMOR LIKE 'TS%' ORDER BY NO_PMOR, NO_PMORSUB").Select(r => (string)r.CK_CONFIRM));
        }

        [Fact]
        public void ItemSettings_AreSavedForEachGridRow()
        {
            // The items exist before the save, so the test checks that the save writes its columns
            // onto them.
            Db.Execute("INSERT INTO item (CD_SYSITEM) VALUES ('TS_I1'), ('TS_I2')");

            // Of the 18 fields in each row, field 1 is CD_SYSITEM, 2 DELIVERY, 3 QT_UNITPERORDER,
            // 5 QT_WEIGHT, 6 ORIGIN, 11 CD_QR, 16 NM_ITEM_SEP, 17 CD_BUSIDIV and 18
            // QT_MINPERORDER, as the asserts below read them back.
            string msg = repository.SCM_ITEM_I(new SCMDLDto { TX_GRIDDATA = Grid(
                "TS_I1^3^12^6^1.5^국산^Y^B1^M1^S1^Q1^30^48^24^CI1^품명1^100^2",
                "TS_I2^5^1^1^0.2^중국^N^B2^M2^S2^Q2^10^20^10^CI2^품명2^200^1") });

            Assert.Equal("Y^", msg);
            var item = Db.Rows("SELECT * FROM item WHERE CD_SYSITEM = 'TS_I1'").Single();
            Assert.Equal("3", item.DELIVERY);
            Assert.Equal(12m, item.QT_UNITPERORDER);
            Assert.Equal(1.5m, item.QT_WEIGHT);
            Assert.Equal("국산", item.ORIGIN);
            Assert.Equal("Q1", item.CD_QR);
            Assert.Equal("품명1", item.NM_ITEM_SEP);
            Assert.Equal("100", item.CD_BUSIDIV);
            Assert.Equal(2m, item.QT_MINPERORDER);
            Assert.Equal("중국", Db.Rows("SELECT ORIGIN FROM item WHERE CD_SYSITEM = 'TS_I2'").Single().ORIGIN);
        }

        [Fact]
        public void HqOrder_IsSavedUnderANewNumber_PrintedAndDeletedLineByLineOrWhole()
        {
            // No SoNo is given, so the save takes the next number for "TS" and today. The header's
            // ConDate is today rather than a grid date, and its Amount comes from Amount_H.
            string msg = repository.SM_ORDER_HQ_WEB_I(new SCMDLDto { gubun = "TS", CustCode = "C01", Amount_H = 4000, TX_GRIDDATA = Grid(OrderLine("1", "2"), OrderLine("2", "5")) });
            string soNo = "TS" + today + "0001";

            Assert.Equal("Y^" + soNo, msg);
            var header = Db.Rows("SELECT * FROM hq_order WHERE SoNo = @soNo", new { soNo }).Single();
            Assert.Equal(today, header.ConDate);
            Assert.Equal(4000m, header.Amount);
            var line = Db.Rows("SELECT * FROM hq_order_line WHERE SoNo = @soNo AND SoSubNo = '2'", new { soNo }).Single();
            Assert.Equal("20261220", line.ConDate);
            Assert.Equal(5m, line.Qty);
            Assert.Equal("20261224", line.DelDate);
            Assert.Equal("20261222", line.Duedate);
            Assert.Equal("문앞", line.delirequest);
            Assert.Equal("2", line.gDeliverySub);

            // A second save without SoNo gets 0002, because the first header now holds 0001.
            Assert.Equal("Y^TS" + today + "0002", repository.SM_ORDER_HQ_WEB_I(new SCMDLDto { gubun = "TS", TX_GRIDDATA = Grid(OrderLine("1", "1")) }));

            // The print check answers an empty string and marks the header printed.
            Assert.Equal("", repository.SM_ORDER_HQ_WEB_PRCHK(new SCMDLDto { SoNo = soNo }));
            Assert.Equal(1, Db.Rows("SELECT CK_PRINT FROM hq_order WHERE SoNo = @soNo", new { soNo }).Single().CK_PRINT);
            Assert.Equal("삭제 되었습니다.", repository.SM_ORDER_HQ_WEB_D_D(new SCMDLDto { SoNo = soNo, SoSubNo = "1" }));
            Assert.Equal("2", Db.Rows("SELECT SoSubNo FROM hq_order_line WHERE SoNo = @soNo", new { soNo }).Single().SoSubNo);
            Assert.Equal("삭제 되었습니다.", repository.SM_ORDER_HQ_WEB_ALL_D(new SCMDLDto { SoNo = soNo }));
            Assert.Empty(Db.Rows("SELECT SoNo FROM hq_order WHERE SoNo = @soNo UNION ALL SELECT SoNo FROM hq_order_line WHERE SoNo = @soNo", new { soNo }));
        }

        [Fact]
        public void HqOrder_SavedAgainUnderItsNumber_IsUpdated()
        {
            repository.SM_ORDER_HQ_WEB_I(new SCMDLDto { gubun = "TS", CustCode = "C01", TX_GRIDDATA = Grid(OrderLine("1", "2")) });
            string soNo = "TS" + today + "0001";

            Assert.Equal("Y^" + soNo, repository.SM_ORDER_HQ_WEB_I(new SCMDLDto { SoNo = soNo, gubun = "TS", CustCode = "C02", TX_GRIDDATA = Grid(OrderLine("1", "7"), OrderLine("2", "3")) }));

            Assert.Equal("C02", Db.Rows("SELECT CustCode FROM hq_order WHERE SoNo = @soNo", new { soNo }).Single().CustCode);
            Assert.Equal(new[] { 7m, 3m }, Db.Rows("SELECT Qty FROM hq_order_line WHERE SoNo = @soNo ORDER BY SoSubNo", new { soNo }).Select(r => (decimal)r.Qty));
        }

        [Fact]
        public void HqOrder_WithANonNumberQuantity_ReturnsTheMessageAndLeavesNothingBehind()
        {
            // The second line's quantity "many" is not a number. The answer starts with the admin
            // message, and neither the header nor the valid first line remains, so the save is all
            // or nothing.
            string msg = repository.SM_ORDER_HQ_WEB_I(new SCMDLDto { gubun = "TS", TX_GRIDDATA = Grid(OrderLine("1", "2"), OrderLine("2", "many")) });

            Assert.StartsWith("Capture this screen and send to admin!!!\n", msg);
            Assert.Empty(Db.Rows("SELECT SoNo FROM hq_order WHERE SoNo LIKE 'TS%' UNION ALL SELECT SoNo FROM hq_order_line WHERE SoNo LIKE 'TS%'"));
        }

        [Fact]
        public void Return_IsSavedUnderANewDocumentNumber_AndDeletedLineByLineOrWhole()
        {
            // Only fields 6 (QT_RETURN), 7 (UP_PRICE), 8 (TX_NOTE) and 10 (CD_SHOP) of each return
            // row are checked below.
            var dto = new SCMDLDto { CD_CORP = "TS", CD_BUSIDIV = "100", DT_COMP = "20261214", CD_CUST = "C01", TX_GRIDDATA = Grid(
                "1^PC1^1^SYS1^ITEM1^3^1500^파손^R1^SHOP1",
                "2^PC1^2^SYS2^ITEM2^1^700^오배송^R2^SHOP1") };
            // The expected document number for this corp, division and date, at sequence 0001.
            string noScmrt = "TS100220261214" + "0001";

            Assert.Equal("Y^" + noScmrt, repository.SCM_RETURN_I(dto));
            Assert.Equal("C01", Db.Rows("SELECT CD_CUST FROM scm_return WHERE NO_SCMRT = @noScmrt", new { noScmrt }).Single().CD_CUST);
            var line = Db.Rows("SELECT * FROM scm_return_line WHERE NO_SCMRT = @noScmrt AND NO_SCMRTSUB = '1'", new { noScmrt }).Single();
            Assert.Equal(3m, line.QT_RETURN);
            Assert.Equal(1500m, line.UP_PRICE);
            Assert.Equal("파손", line.TX_NOTE);
            Assert.Equal("SHOP1", line.CD_SHOP);
            // The number is cleared, so the second save is made without a document number, like
            // the first, and takes sequence 0002.
            dto.NO_SCMRT = null;
            Assert.Equal("Y^TS100220261214" + "0002", repository.SCM_RETURN_I(dto));

            Assert.Equal("삭제 되었습니다.", repository.SCM_RETURN_D_D(new SCMDLDto { NO_SCMRT = noScmrt, NO_SCMRTSUB = "1" }));
            Assert.Equal("2", Db.Rows("SELECT NO_SCMRTSUB FROM scm_return_line WHERE NO_SCMRT = @noScmrt", new { noScmrt }).Single().NO_SCMRTSUB);
            Assert.Equal("삭제 되었습니다.", repository.SCM_RETURN_ALL_D(new SCMDLDto { NO_SCMRT = noScmrt }));
            Assert.Empty(Db.Rows("SELECT NO_SCMRT FROM scm_return WHERE NO_SCMRT = @noScmrt UNION ALL SELECT NO_SCMRT FROM scm_return_line WHERE NO_SCMRT = @noScmrt", new { noScmrt }));
        }
    }
}
