/*
 * Renders a numbered pager as ASP.NET postback links and tracks the current page across requests.
 * The setters store page size, buttons per block, total record count and the 0-based page index in
 * ViewState. CreateChildControls reads them back and calls RenderPageLink, which rebuilds the
 * child controls between StartTag and EndTag. Each page link is a LinkButton whose CommandArgument
 * holds a 1-based page number; btnPage_Command clamps it, saves the new index, rebuilds the links
 * and raises OnPageIndexChanged. PageEventArgs carries that index to handlers, and
 * PageControlDesigner renders the same links at design time.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Drawing;

namespace ralmeTo.CustomControl
{
    #region PageControl

    /// <summary>
    /// Acts as a naming container, so each LinkButton it creates gets an ID scoped under this
    /// control; the designer supplies the design-time preview.
    /// </summary>
    [ToolboxData("<{0}:PagingHelper runat=server></{0}:PagingHelper>")]
    [Designer(typeof(PageControlDesigner))]
    public class PageControl : WebControl, INamingContainer
    {
        #region 전역변수

        /// <summary>
        /// 0-based index of the shown page; RenderPageLink adds 1 to get the page number that is
        /// displayed and put into CommandArgument.
        /// </summary>
        private int currentPageIndex;
        /// <summary>
        /// Records per page, used as a divisor in RenderPageLink, so a value of zero makes that
        /// call throw DivideByZeroException.
        /// </summary>
        private int pageSize;
        private int totalRecordCount;

        /// <summary>
        /// Number of page links per block; with 10, blocks run 1-10, 11-20 and so on.
        /// </summary>
        private int _PageButtonCount;

        /// <summary>
        /// Derived in RenderPageLink from the record count and page size, then read by
        /// btnPage_Command as the upper clamp, so it holds the value from the last rebuild.
        /// </summary>
        private int pageCount;

        /// <summary>
        /// Fallback labels, used whenever the matching image URL is null.
        /// </summary>
        private string next, prev, next10, prev10;
        private string _StartTag, _EndTag;

        /// <summary>
        /// The _on URLs decorate clickable links and the _off URLs decorate the plain text shown
        /// when that direction is unavailable; a null URL falls back to the text label.
        /// </summary>
        private string nextImg_on, nextImg_off, nextBlockImg_on, nextBlockImg_off;
        private string prevImg_on, prevImg_off, prevBlockImg_on, prevBlockImg_off;
        private System.Drawing.Color currnetNumberColor;

        /// <summary>
        /// Scratch reference reassigned to each new LinkButton while RenderPageLink builds the
        /// pager; only the buttons added to Controls outlive the call.
        /// </summary>
        private LinkButton lb;

        #endregion

        #region Construct

        public PageControl()
        {
            // Defaults give 100 records at 10 per page, which is 10 pages in one block of 10
            // links. Only the numeric settings are later kept in ViewState; the texts, image URLs
            // and tags live in fields and must be set on each request.
            currentPageIndex = 0;
            pageSize = 10;
            totalRecordCount = 100;

            _PageButtonCount = 10;

            next = ">";
            prev = "<";
            next10 = ">>";
            prev10 = "<<";

            currnetNumberColor = System.Drawing.Color.Silver;

            _StartTag = "<div id='page_num'>";
            _EndTag = "</div>";
        }

        #endregion

        #region Properties

        [Editor("System.Web.UI.Design.ImageUrlEditor", typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Paging용 이미지")]
        [Description("다음 페이지를 위한 활성 이미지의 상대 경로입니다")]
        public string NextImageUrlA
        {
            get { return nextImg_on; }
            set { nextImg_on = value; }
        }

        [Editor("System.Web.UI.Design.ImageUrlEditor", typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Paging용 이미지")]
        [Description("다음 페이지를 위한 비활성 이미지의 상대 경로입니다")]
        public string NextImageUrlB
        {
            get { return nextImg_off; }
            set { nextImg_off = value; }
        }

        [Editor("System.Web.UI.Design.ImageUrlEditor", typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Paging용 이미지")]
        [Description("다음 블럭 페이지를 위한 활성 이미지의 상대 경로입니다")]
        public string Next10ImageUrlA
        {
            get { return nextBlockImg_on; }
            set { nextBlockImg_on = value; }
        }

        [Editor("System.Web.UI.Design.ImageUrlEditor", typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Paging용 이미지")]
        [Description("다음 블럭 페이지를 위한 비활성 이미지의 상대 경로입니다")]
        public string Next10ImageUrlB
        {
            get { return nextBlockImg_off; }
            set { nextBlockImg_off = value; }
        }

        [Editor("System.Web.UI.Design.ImageUrlEditor", typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Paging용 이미지")]
        [Description("이전 페이지를 위한 활성 이미지의 상대 경로입니다")]
        public string PrevImageUrlA
        {
            get { return prevImg_on; }
            set { prevImg_on = value; }
        }

        [Editor("System.Web.UI.Design.ImageUrlEditor", typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Paging용 이미지")]
        [Description("이전 페이지를 위한 비활성 이미지의 상대 경로입니다")]
        public string PrevImageUrlB
        {
            get { return prevImg_off; }
            set { prevImg_off = value; }
        }

        [Editor("System.Web.UI.Design.ImageUrlEditor", typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Paging용 이미지")]
        [Description("이전 블럭 페이지를 위한 활성 이미지의 상대 경로입니다")]
        public string Prev10ImageUrlA
        {
            get { return prevBlockImg_on; }
            set { prevBlockImg_on = value; }
        }

        [Editor("System.Web.UI.Design.ImageUrlEditor", typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Paging용 이미지")]
        [Description("이전 블럭 페이지를 위한 비활성 이미지의 상대 경로입니다")]
        public string Prev10ImageUrlB
        {
            get { return prevBlockImg_off; }
            set { prevBlockImg_off = value; }
        }

        [Category("Paging용 필수 데이터")]
        [Description("한 페이지에서 보여질 항목의 개수")]
        public int PageSize
        {
            get { return pageSize; }
            set
            {
                pageSize = value;
                // Saved to ViewState, which CreateChildControls reads back in preference to the
                // field.
                this.ViewState["PageSize"] = pageSize;
            }
        }

        [Category("Paging용 필수 데이터")]
        [Description("한 페이지에서 보여질 페이징 숫자의 개수")]
        public int PageButtonCount
        {
            get { return _PageButtonCount; }
            set
            {
                _PageButtonCount = value;
                // Kept under the key PageNumSize, the same key CreateChildControls reads.
                this.ViewState["PageNumSize"] = _PageButtonCount;
            }
        }

        [Category("Paging용 필수 데이터")]
        [Description("데이터 소스의 전체 레코드 수")]
        public int VirtualItemCount
        {
            get { return totalRecordCount; }
            set
            {
                totalRecordCount = value;
                this.ViewState["VirtualItemCount"] = totalRecordCount;
            }
        }

        [Category("Paging용 필수 데이터")]
        [Description("로드할 페이지 인덱스를 가져오거나 설정한다")]
        public int CurrentPageIndex
        {
            get
            {
                return currentPageIndex;
            }
            set
            {
                // The value is treated as a 1-based page number and stored 0-based only while
                // ViewState has no index yet. Once an index is stored, the incoming value is
                // ignored and the stored one is kept: setting 3 first gives index 2, and setting 5
                // later still leaves 2. ChangeCurrentPageIndex overwrites it instead.
                if (this.ViewState["currentPageIndex"] == null)
                {
                    currentPageIndex = value - 1;
                }
                else
                {
                    currentPageIndex = (int)this.ViewState["currentPageIndex"];
                }


                this.ViewState["currentPageIndex"] = currentPageIndex;
            }
        }

        [Category("Paging용 텍스트")]
        [Description("다음 페이지를 위한 텍스트")]
        public string NextText
        {
            get { return next; }
            set { next = value; }
        }

        [Category("Paging용 텍스트")]
        [Description("이전 페이지를 위한 텍스트")]
        public string PrevText
        {
            get { return prev; }
            set { prev = value; }
        }

        [Category("Paging용 텍스트")]
        [Description("다음 블럭 페이지를 위한 텍스트")]
        public string NextBlockText
        {
            get { return next10; }
            set { next10 = value; }
        }

        [Category("Paging용 텍스트")]
        [Description("이전 블럭 페이지를 위한 텍스트")]
        public string PrevBlockText
        {
            get { return prev10; }
            set { prev10 = value; }
        }

        [Category("Appearance")]
        [Description("현재 선택된 페이지의 색상 지정")]
        public System.Drawing.Color CurrnetNumberColor
        {
            get { return currnetNumberColor; }
            set { currnetNumberColor = value; }
        }

        [Category("시작 태그")]
        [Description("디자인을 위한 시작 태그")]
        public string StartTag
        {
            get { return _StartTag; }
            set { _StartTag = value; }
        }

        [Category("끝 태그")]
        [Description("디자인을 위한 끝 태그")]
        public string EndTag
        {
            get { return _EndTag; }
            set { _EndTag = value; }
        }
        #endregion

        #region Events

        public delegate void PagingEventHandler(object sender, PageEventArgs e);
        public event PagingEventHandler OnPageIndexChanged;
        [Category("Paging 관련 이벤트")]
        [Description("페이지가 변경될 때마다 발생하는 이벤트")]
        public void PageIndexChanged(object sender)
        {
            // Handlers receive the 0-based index, one less than the page number shown on the link.
            if (OnPageIndexChanged != null)
            {
                OnPageIndexChanged(sender, new PageEventArgs(currentPageIndex));
            }
        }
        #endregion

        #region Override Events
        protected override void Render(System.Web.UI.HtmlTextWriter output)
        {
            // Builds the links first if CreateChildControls has not yet run for this request, so
            // base.Render has child controls to write.
            EnsureChildControls();

            base.Render(output);
        }

        protected override void CreateChildControls()
        {
            // Each value is restored from ViewState when present; otherwise the field value is
            // stored there, so later postbacks rebuild the same pager. This must happen before
            // RenderPageLink, which reads only the fields.
            if (this.ViewState["currentPageIndex"] != null)
            {
                currentPageIndex = (int)this.ViewState["currentPageIndex"];
            }
            if (this.ViewState["PageSize"] != null)
            {
                pageSize = (int)this.ViewState["PageSize"];
            }
            else
            {
                this.ViewState["PageSize"] = pageSize;
            }

            if (this.ViewState["PageNumSize"] != null)
            {
                _PageButtonCount = (int)this.ViewState["PageNumSize"];
            }
            else
            {
                this.ViewState["PageNumSize"] = _PageButtonCount;
            }

            if (this.ViewState["VirtualItemCount"] != null)
            {
                totalRecordCount = (int)this.ViewState["VirtualItemCount"];
            }
            else
            {
                this.ViewState["VirtualItemCount"] = totalRecordCount;
            }

            RenderPageLink();
        }
        #endregion

        #region Public Methods
        public void RenderPageLink()
        {
            // RenderPageLink runs from CreateChildControls, btnPage_Command and the designer, so
            // clearing first stops a repeat call from appending a second pager.
            this.Controls.Clear();
            this.Controls.Add(new LiteralControl(_StartTag));

            // From here on, page numbers are 1-based, matching the link text and the
            // CommandArgument values.
            int _currentPageIndex = currentPageIndex + 1;
            // Ceiling division: 95 records at 10 per page gives 94 / 10 + 1 = 10 pages, and 100
            // gives 99 / 10 + 1 = 10. For 0 records it gives -1 / 10 + 1 = 1, because C# integer
            // division truncates toward zero.
            pageCount = (totalRecordCount - 1) / pageSize + 1;

            int mNum;
            // mNum becomes the last page number of the block holding the current page: page 13
            // with 10 buttons gives 13 + 10 - 3 = 20, and page 20 gives 20.
            int eNum = _currentPageIndex % _PageButtonCount;

            if (_currentPageIndex % _PageButtonCount == 0) mNum = _currentPageIndex;
            else mNum = _currentPageIndex + _PageButtonCount - eNum;

            int _EndPageNum;
            // The last link is capped at the real page count, so with 15 pages and page 13 the
            // block shows 11 to 15.
            if (pageCount > mNum) _EndPageNum = mNum;
            else _EndPageNum = pageCount;

            // Each link skips page validation and routes its click to btnPage_Command; this button
            // is added only when the previous-block case applies.
            lb = new LinkButton();
            lb.CausesValidation = false;
            lb.Command += new CommandEventHandler(btnPage_Command);

            this.Controls.Add(new LiteralControl("<ul>" + "<li>"));
            // Only blocks after the first have a previous block; in the first block mNum equals
            // the button count.
            if (mNum > _PageButtonCount)
            {
                // Jumps to the first page of the previous block, counted back from this block's last
                // page: page 13 or page 20 with 10 buttons gives 20 - 20 + 1 = 1.
                lb.CommandArgument = ((mNum - 2 * _PageButtonCount) + 1).ToString();
                lb.Text = prevBlockImg_on == null ? prev10 : "<img src='" + prevBlockImg_on + "'  border='0' align='absmiddle'>";
                this.Controls.Add(lb);
            }
            else
            {
                this.Controls.Add(new LiteralControl(prevBlockImg_off == null ? prev10 : "<img src='" + prevBlockImg_off + "' border='0' align='absmiddle'>"));
            }

            lb = new LinkButton();
            lb.CausesValidation = false;
            lb.Command += new CommandEventHandler(btnPage_Command);

            this.Controls.Add(new LiteralControl("</li>" + "<li>"));

            // On page 1 the previous control is plain text; otherwise the link targets the page
            // before.
            if (_currentPageIndex <= 1)
            {

                this.Controls.Add(new LiteralControl(prevImg_off == null ? prev : "<img src='" + prevImg_off + "' border='0' align='absmiddle'>"));
            }
            else
            {
                lb.CommandArgument = ((_currentPageIndex - 1)).ToString();
                lb.Text = prevImg_on == null ? prev : "<img src='" + prevImg_on + "' border='0' align='absmiddle'>";
                this.Controls.Add(lb);
            }
            this.Controls.Add(new LiteralControl("</li>" + "<li class='pgNumber'>"));

            // Starts at the block's first page, mNum minus the button count plus one, e.g. 11 for
            // mNum 20.
            for (int i = mNum - _PageButtonCount + 1; i <= _EndPageNum; i++)
            {
                // The current page is plain text in a tlink span; every other page becomes a link
                // in an slink span whose CommandArgument is that page number.
                if (i == _currentPageIndex)
                {
                    this.Controls.Add(new LiteralControl(""));
                    this.Controls.Add(new LiteralControl("<span class='tlink'>" + i + "</span>"));

                }
                else
                {
                    this.Controls.Add(new LiteralControl(""));
                    lb = new LinkButton();
                    lb.CausesValidation = false;
                    lb.Command += new CommandEventHandler(btnPage_Command);
                    lb.CommandArgument = i.ToString();
                    lb.Text = "<span class='slink'>" + i.ToString() + "</span>";
                    this.Controls.Add(lb);

                }
            }

            lb = new LinkButton();
            lb.CausesValidation = false;
            lb.Command += new CommandEventHandler(btnPage_Command);

            this.Controls.Add(new LiteralControl("</li>" + "<li>"));

            // The next control becomes plain text only when the current page equals pageCount;
            // otherwise the link targets the following page, and btnPage_Command clamps that
            // target to pageCount.
            if (_currentPageIndex == pageCount)
            {
                this.Controls.Add(new LiteralControl(nextImg_off == null ? next : " <img src='" + nextImg_off + "' align='absmiddle' border='0' align='absmiddle'>"));
            }
            else
            {
                lb.CommandArgument = ((_currentPageIndex + 1)).ToString();
                lb.Text = nextImg_on == null ? next : " <img src='" + nextImg_on + "' align='absmiddle' border='0'>";
                this.Controls.Add(lb);
            }

            this.Controls.Add(new LiteralControl("</li>" + "<li>"));
            lb = new LinkButton();
            lb.CausesValidation = false;
            lb.Command += new CommandEventHandler(btnPage_Command);

            // A next-block link appears only when pages exist past this block, and it points to
            // the next block's first page, e.g. 21 after a block ending at 20.
            if (pageCount > mNum)
            {
                lb.CommandArgument = ((mNum + 1)).ToString();
                lb.Text = nextBlockImg_on == null ? next10 : " <img src='" + nextBlockImg_on + "' align='absmiddle' border='0'>";
                this.Controls.Add(lb);
            }
            else
            {
                this.Controls.Add(new LiteralControl(nextBlockImg_off == null ? next10 : " <img src='" + nextBlockImg_off + "' align='absmiddle' border='0'>"));
            }

            this.Controls.Add(new LiteralControl("</li>" + "</ul>"));

            this.Controls.Add(new LiteralControl(_EndTag));
        }

        /// <summary>
        /// Sets the 0-based index directly, and stores it in ViewState so the next request keeps it.
        /// </summary>
        public void ChangeCurrentPageIndex(int i)
        {
            // Does not rebuild the links; if child controls already exist, RenderPageLink must run
            // afterwards for the pager to show the new page.
            currentPageIndex = i;
            this.ViewState["currentPageIndex"] = i;
        }
        #endregion

        #region Internal Events
        protected void btnPage_Command(object sender, CommandEventArgs e)
        {
            // CommandArgument carries the 1-based page number set in RenderPageLink, clamped here
            // to 1..pageCount: 11 with 10 pages becomes 10.
            int clickPageNum = int.Parse(((LinkButton)sender).CommandArgument);
            if (clickPageNum < 1)
                clickPageNum = 1;
            if (clickPageNum > pageCount)
                clickPageNum = pageCount;

            ((LinkButton)sender).CommandArgument = clickPageNum.ToString();

            // Stored 0-based and saved to ViewState, so the next request's CreateChildControls
            // restores it.
            currentPageIndex = clickPageNum - 1;
            this.ViewState["currentPageIndex"] = currentPageIndex;

            // Links are rebuilt before the event fires, so they reflect the new page even if
            // handlers do nothing; the rebuild replaces the clicked button in Controls, while
            // sender is still passed on to handlers.
            RenderPageLink();
            PageIndexChanged(sender);
        }
        #endregion

    }

    /// <summary>
    /// Event data for OnPageIndexChanged; PageIndex is the 0-based index, so page 3 arrives as 2.
    /// </summary>
    public class PageEventArgs : EventArgs
    {
        protected int pageIndex;

        public PageEventArgs(int page)
        {
            pageIndex = page;
        }

        public int PageIndex
        {
            get { return pageIndex; }
        }

    }
    #endregion

    #region PageControlDesigner

    public class PageControlDesigner : System.Web.UI.Design.ControlDesigner
    {
        public PageControlDesigner()
            : base()
        { }

        public override string GetDesignTimeHtml()
        {
            // Works on the live component, so any property change made here also changes the
            // control being designed.
            PageControl ctl = (PageControl)this.Component;

            System.IO.StringWriter sw = new System.IO.StringWriter();
            HtmlTextWriter tw = new HtmlTextWriter(sw);

            // With no record count set, fills exactly one block: the defaults of 10 per page and
            // 10 buttons give 100 records, i.e. 10 page links.
            if (ctl.VirtualItemCount == 0)
                ctl.VirtualItemCount = (ctl.PageSize * ctl.PageButtonCount);

            // Calls RenderPageLink directly to rebuild the child controls from the current
            // properties, then renders them into the string.
            ctl.RenderPageLink();
            ctl.RenderControl(tw);

            return sw.ToString();
        }
    }
    #endregion
    
}
