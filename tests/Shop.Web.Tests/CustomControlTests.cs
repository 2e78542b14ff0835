/*
 * Each test builds a PageControl inside a page that skips form checks, and renders it so that its
 * LinkButton children exist. It then raises a link's postback directly and checks
 * OnPageIndexChanged, CurrentPageIndex and the rendered spans. Pages are shown 1-based in the text
 * and in CommandArgument, while the event and CurrentPageIndex are 0-based, and pages come in
 * blocks of ten. The view state and designer tests reach protected or private members by
 * reflection.
 */
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using ralmeTo.CustomControl;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// ralmeTo.CustomControl: PageControl's links, page change and designer HTML.
    /// </summary>
    public class CustomControlTests
    {
        private class FormlessPage : Page
        {
            /// <summary>
            /// Turning off event validation and ignoring VerifyRenderingInServerForm lets the link
            /// buttons render and post back without a form or a real request.
            /// </summary>
            public FormlessPage() { EnableEventValidation = false; }
            public override void VerifyRenderingInServerForm(Control control) { }
        }

        private static PageControl Pager(int records)
        {
            var pager = new PageControl { ID = "pager", VirtualItemCount = records, PageSize = 10 };
            // The page gives the pager a Page to render under.
            new FormlessPage().Controls.Add(pager);
            return pager;
        }

        private static string Html(Control control)
        {
            var text = new StringWriter();
            control.RenderControl(new HtmlTextWriter(text));
            return text.ToString();
        }

        private static LinkButton Link(PageControl pager, string page)
        {
            // First throws if no link has that argument, so this call must follow a render.
            return pager.Controls.OfType<LinkButton>().First(l => l.CommandArgument == page);
        }

        [Fact]
        public void FirstPageShowsLinksToTheOtherPages()
        {
            // 95 records at 10 per page make 10 pages, so page 10 is the last link and there is no
            // page 11.
            PageControl pager = Pager(95);
            string html = Html(pager);
            Assert.Contains("<span class='tlink'>1</span>", html);
            Assert.Contains("<span class='slink'>10</span>", html);
            Assert.DoesNotContain("slink'>11<", html);
            // The links are pages 2 to 10 and then one more whose argument is 2; on the first page
            // there is no link before them.
            Assert.Equal(new[] { "2", "3", "4", "5", "6", "7", "8", "9", "10", "2" }, pager.Controls.OfType<LinkButton>().Select(l => l.CommandArgument));
        }

        [Fact]
        public void ClickingAPageRaisesTheChangeAndMakesItCurrent()
        {
            PageControl pager = Pager(95);
            // Renders once so that the LinkButtons exist before Link searches for them.
            Html(pager);
            int changed = -1;
            pager.OnPageIndexChanged += (sender, e) => changed = e.PageIndex;
            ((IPostBackEventHandler)Link(pager, "3")).RaisePostBackEvent("");
            // The link for page "3" gives index 2 because the event index is 0-based.
            Assert.Equal(2, changed);
            Assert.Equal(2, pager.CurrentPageIndex);
            Assert.Contains("<span class='tlink'>3</span>", Html(pager));
        }

        [Fact]
        public void NextBlockLinkLeadsPastPageTen()
        {
            // 250 records make 25 pages; after a render, the link with argument "11" goes to the
            // next block.
            PageControl pager = Pager(250);
            Html(pager);
            int changed = -1;
            pager.OnPageIndexChanged += (sender, e) => changed = e.PageIndex;
            ((IPostBackEventHandler)Link(pager, "11")).RaisePostBackEvent("");
            Assert.Equal(10, changed);
            string html = Html(pager);
            Assert.Contains("<span class='tlink'>11</span>", html);
            Assert.Contains("<span class='slink'>20</span>", html);
            // In the second block the first link now leads back, and its argument is 1.
            Assert.Equal("1", pager.Controls.OfType<LinkButton>().First().CommandArgument);

            // From the last page of the second block, the previous-block link still leads to page 1.
            ((IPostBackEventHandler)Link(pager, "20")).RaisePostBackEvent("");
            Assert.Contains("<span class='tlink'>20</span>", Html(pager));
            Assert.Equal("1", pager.Controls.OfType<LinkButton>().First().CommandArgument);
        }

        [Fact]
        public void PageSetFromCodeOnTheFirstRequestIsKeptForThePostBack()
        {
            PageControl pager = Pager(95);
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // TrackViewState must run before the page change; otherwise the change is not marked
            // and SaveViewState would not carry it.
            typeof(Control).GetMethod("TrackViewState", flags).Invoke(pager, null);
            pager.ChangeCurrentPageIndex(4);
            Assert.Contains("<span class='tlink'>5</span>", Html(pager));
            object state = typeof(Control).GetMethod("SaveViewState", flags).Invoke(pager, null);

            PageControl postBack = Pager(95);
            // A fresh pager stands for the postback; loading the saved state restores index 4,
            // which shows as page 5.
            typeof(Control).GetMethod("LoadViewState", flags).Invoke(postBack, new[] { state });
            Assert.Contains("<span class='tlink'>5</span>", Html(postBack));
        }

        [Fact]
        public void DesignerShowsAFullBlock()
        {
            PageControl pager = Pager(0);
            // Mono's ControlDesigner has no constructor or Initialize, so the designer is made without
            // them and handed its control as the designer host would.
            var designer = (PageControlDesigner)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(PageControlDesigner));
            typeof(System.ComponentModel.Design.ComponentDesigner).GetField("_component", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(designer, pager);
            string html = designer.GetDesignTimeHtml();
            // With no records, GetDesignTimeHtml sets VirtualItemCount to 100, which gives ten
            // pages, so the full block up to page 10 is shown.
            Assert.Equal(100, pager.VirtualItemCount);
            Assert.Contains("<span class='slink'>10</span>", html);
        }
    }
}
